using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class buttonPosition : MonoBehaviour {

  public float buttonSize = 1f;

  Rect startInset;

  public virtual void Start() {
    startInset = this.guiTexture.pixelInset;
  }

  /// <summary>
  /// Scales the inset the button had at start by buttonSize, about the same centre.
  /// </summary>
  public virtual void Update() {
    float width = (startInset.width * buttonSize);
    float height = (startInset.height * buttonSize);
    this.guiTexture.pixelInset = new Rect((startInset.x + ((startInset.width - width) / 2)), (startInset.y + ((startInset.height - height) / 2)), width, height);
  }
}
