/*
 * Hides this object's GUIText when the script starts and shows it again ten seconds later.
 */
using UnityEngine;
using System.Collections;

public class HideThenShowText : MonoBehaviour {

  public GUIText TimedCaption;

  public virtual IEnumerator Start() {
    yield return new WaitForSeconds(0);
    guiText.enabled = false;
    yield return new WaitForSeconds(10);
    guiText.enabled = true;
  }

  public virtual void Update() {
  }
}
