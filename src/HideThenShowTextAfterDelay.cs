/*
 * Hides this object's GUIText when the script starts and shows it again five seconds later.
 */
using UnityEngine;
using System.Collections;

public class HideThenShowTextAfterDelay : MonoBehaviour {

  public GUIText SequenceCaption;

  public virtual IEnumerator Start() {
    yield return new WaitForSeconds(0);
    guiText.enabled = false;
    yield return new WaitForSeconds(5);
    guiText.enabled = true;
  }

  public virtual void Update() {
  }
}
