/*
 * Disables the GUIText on this same object four seconds after the script starts.
 */
using UnityEngine;
using System.Collections;

public class HideTextAfterFourSeconds : MonoBehaviour {

  public GUIText HideCaption;

  public virtual IEnumerator Start() {
    yield return new WaitForSeconds(4);
    guiText.enabled = false;
  }

  public virtual void Update() {
  }
}
