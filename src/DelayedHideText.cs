/*
 * Waits five seconds after the script starts, then disables the GUIText on this same object.
 */
using UnityEngine;
using System.Collections;

public class DelayedHideText : MonoBehaviour {

  public GUIText DelayedCaption;

  public virtual IEnumerator Start() {
    yield return new WaitForSeconds(5);
    guiText.enabled = false;
  }

  public virtual void Update() {
  }
}
