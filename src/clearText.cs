/*
 * Empties this object's GUIText every frame, which overwrites any text set on it elsewhere.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class clearText : MonoBehaviour {

  public virtual void Start() {
  }

  public virtual void Update() {
    this.guiText.text = string.Empty;
  }
}
