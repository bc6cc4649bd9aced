/*
 * Hides this object's GUIText as the script starts, shows it again seven seconds later, and five
 * seconds after that loads the stage01 scene.
 */
using UnityEngine;
using System.Collections;

public class HideShowTextThenLoadStage : MonoBehaviour {

  public GUIText StageCaption;

  public virtual IEnumerator Start() {
    yield return new WaitForSeconds(0);
    guiText.enabled = false;
    yield return new WaitForSeconds(7);
    guiText.enabled = true;
    yield return new WaitForSeconds(5);
    Application.LoadLevel("stage01");
  }

  public virtual void Update() {
  }
}
