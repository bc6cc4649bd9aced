/*
 * Each frame copies the public scale into the sibling buttonPosition's buttonSize, looking that
 * component up once in Start.
 */
using UnityEngine;

[RequireComponent(typeof(buttonPosition))]
public class buttonSize : MonoBehaviour {

  buttonPosition buttonPositionScript;

  public float scale = 1f;

  public virtual void Start() {
    buttonPositionScript = (buttonPosition)(this.GetComponent(typeof(buttonPosition)));
  }

  public virtual void Update() {
    buttonPositionScript.buttonSize = scale;
  }
}
