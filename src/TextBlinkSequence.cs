/*
 * Hides this object's GUIText at start, shows it four seconds later, then hides it again after six
 * more seconds.
 */
using UnityEngine;
using System.Collections;

public class TextBlinkSequence : MonoBehaviour {

  public GUIText StepCaption;

  public virtual IEnumerator Start() {
    yield return new WaitForSeconds(0);
    guiText.enabled = false;
    yield return new WaitForSeconds(4);
    guiText.enabled = true;
    yield return new WaitForSeconds(6);
    guiText.enabled = false;
  }

  public virtual void Update() {
  }
}
