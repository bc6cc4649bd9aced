/*
 * Orbits the camera around the world vertical axis and raises or lowers it while a mouse button
 * drags outside guiObject's GUITextures. The motion eases off after the button is released, and
 * the camera keeps looking at (0, 1, 0).
 */
using UnityEngine;

public class cameraViewObject : MonoBehaviour {

  public GameObject guiObject;

  Vector2 rotationVelocity;

  public virtual void Start() {
  }

  public virtual void Update() {
    bool dragging = false;
    if (guiObject != null) {
      GUITexture[] guiTextureArray = guiObject.GetComponentsInChildren<GUITexture>();
      // A pointer over any of guiObject's GUITextures blocks orbiting, so drags on those controls
      // leave the camera still.
      for (int cnt = 0; cnt < guiTextureArray.Length; cnt++) if (guiTextureArray[cnt].HitTest(Input.mousePosition)) {
        dragging = true;
      }
    }
    if (!(dragging)) {
      if (Input.GetMouseButton(0) || Input.GetMouseButton(1)) {
        // The horizontal delta is raised to the 1.5 power with its sign kept, so a delta of -4
        // adds -8 degrees.
        rotationVelocity.x += (Mathf.Pow(Mathf.Abs(Input.GetAxis("Mouse X")), 1.5f) * Mathf.Sign(Input.GetAxis("Mouse X")));
        rotationVelocity.y -= (Input.GetAxis("Mouse Y") * 0.04f);
      }
    }
    float raisedY = (this.transform.position.y + rotationVelocity.y);
    Vector3 raisedPosition = this.transform.position;
    raisedPosition.y = raisedY;
    this.transform.position = raisedPosition;
    this.transform.RotateAround(Vector3.zero, Vector3.up, rotationVelocity.x);
    rotationVelocity = Vector2.Lerp(rotationVelocity, Vector2.zero, (Time.deltaTime * 10f));
    float clampedY = Mathf.Clamp(this.transform.position.y, 0, 5);
    Vector3 clampedPosition = this.transform.position;
    clampedPosition.y = clampedY;
    this.transform.position = clampedPosition;
    this.transform.LookAt(new Vector3(0, 1, 0));
  }
}
