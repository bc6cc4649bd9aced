/*
 * Each click on the GUITexture advances currentTextureID and shows that textureList entry; with
 * three textures, clicks from the default 0 show 1, 2, then 0.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class buttonSwitchTexture : MonoBehaviour {

  public Texture[] textureList;

  public int currentTextureID = 0;

  public virtual void Start() {
  }

  public virtual void Update() {
    if (Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(Input.mousePosition)) {
      currentTextureID++;
      if (currentTextureID >= textureList.Length) {
        currentTextureID = 0;
      }
      this.guiTexture.texture = textureList[currentTextureID];
    }
  }
}
