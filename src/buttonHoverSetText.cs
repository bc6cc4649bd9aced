using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class buttonHoverSetText : MonoBehaviour {

  public GUIText chooseText;

  public string textValue;

  public float offset = 30;

  public virtual void Start() {
  }

  /// <summary>
  /// Only updated while hovered; leaving the button keeps the last text and position.
  /// </summary>
  public virtual void Update() {
    // guiTexture.HitTest takes screen co-ordinates to test, so pass it
    // Input.mousePosition that are measured in pixels
    if (this.guiTexture.HitTest(Input.mousePosition)) {
      // Set text
      chooseText.text = textValue;
      // Set pixel offset to mouse position
      // note - GUITexts are positioned with pixelOffset by default
      // so the position is measured up and right from the origin object
      // of the script
      Vector2 pixelOffset = chooseText.pixelOffset;
      // Text sits offset pixels right of the cursor, e.g. mouse x 200 gives 230.
      float x = (Input.mousePosition.x + offset);
      pixelOffset.x = x;
      chooseText.pixelOffset = pixelOffset;
      // pixelOffset is a struct copy, so each change must be assigned back.
      Vector2 pixelOffset2 = chooseText.pixelOffset;
      float y = Input.mousePosition.y;
      pixelOffset2.y = y;
      chooseText.pixelOffset = pixelOffset2;
    }
  }
}
