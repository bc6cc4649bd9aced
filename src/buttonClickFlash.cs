/*
 * Clicking this button restarts a short flash that, each frame, adds a curve sample to the sibling
 * buttonPosition's buttonSize and tints the GUITexture from that same sample.
 */
using UnityEngine;

[RequireComponent(typeof(buttonPosition))]
[RequireComponent(typeof(GUITexture))]
public class buttonClickFlash : MonoBehaviour {

  float flashStartTime;
  AnimationCurve changeCurve;

  public virtual void Start() {
    changeCurve = new AnimationCurve(new System.Collections.Generic.List<Keyframe>(new Keyframe[] {new Keyframe(0, 0), new Keyframe(0.1f, 0.3f), new Keyframe(0.3f, -0.1f), new Keyframe(0.6f, 0)}).ToArray ());
  }

  public virtual void Update() {
    if (Input.GetMouseButtonDown(0) && this.guiTexture.HitTest(Input.mousePosition)) {
      flashStartTime = Time.time;
    }
    buttonPosition buttonPositionScript = (buttonPosition)(this.GetComponent(typeof(buttonPosition)));
    float changeValue;
    if (!(Time.time <= flashStartTime)) {
      // AnimationCurve.length is the key count, 4, so this window lasts four seconds; past 0.6 s
      // the curve returns its last key, 0.
      if (!(Time.time >= flashStartTime + changeCurve.length)) {
        float time = Time.time - flashStartTime;
        changeValue = changeCurve.Evaluate(time);
        buttonPositionScript.buttonSize = (buttonPositionScript.buttonSize + changeValue);
        // At t = 0.1 the sample is 0.3, which gives the colour (0.59, 0.59, 0.65).
        float changeValue2 = 0.5f + (changeCurve.Evaluate(time) * 0.3f);
        float changeValue3 = 0.5f + (changeCurve.Evaluate(time) * 0.5f);
        this.guiTexture.color = new Color(changeValue2, changeValue2, changeValue3);
      }
    }
  }
}
