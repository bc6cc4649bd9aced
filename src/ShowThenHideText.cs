/*
 * Shows this object's GUIText when the script starts and hides it again seven seconds later.
 */
using UnityEngine;
using System.Collections;

public class ShowThenHideText : MonoBehaviour {

  public GUIText FlashCaption;

  public virtual IEnumerator Start() {
    yield return new WaitForSeconds(0);
    guiText.enabled = true;
    yield return new WaitForSeconds(7);
    guiText.enabled = false;
  }

  public virtual void Update() {
  }
}
