/*
 * Ten seconds after start, fades a full-screen overlay to black over two seconds, then loads the
 * movie3 scene. The overlay is a 1x1 white texture tinted by GUI.color; FadeIn and FadeOut set the
 * from and to colours, and FadeUpdate moves now between them.
 */
using UnityEngine;
using System.Collections;

public class scean : MonoBehaviour {

  Texture2D texture;
  string sequence;
  Color from, to, now;
  float time;

  public virtual void Awake() {
    texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
    texture.SetPixel(0, 0, Color.white);
    texture.Apply();
  }

  public virtual void Start() {
    StartCoroutine(FadeOut());
  }

  public virtual IEnumerator FadeOut() {
    yield return new WaitForSeconds(10);
    FadeOut(2, Color.black);
    yield return new WaitForSeconds(2);
    Application.LoadLevel("movie3");
  }

  public virtual void Update() {
  }

  public virtual void OnGUI() {
    if (now.a != 0) {
      GUI.color = now;
      GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), texture);
    }
  }

  public virtual void StartSequence(string function_name) {
    if (!string.IsNullOrEmpty(sequence)) {
      StopCoroutine(sequence);
      sequence = null;
    }
    sequence = function_name;
    StartCoroutine(sequence);
  }

  public virtual IEnumerator FadeUpdate() {
    float now_time = 0;
    // A time of zero or less skips the loop and jumps straight to the target colour.
    while (0 < this.time && now_time < this.time) {
      now_time += Time.deltaTime;
      now = Color.Lerp(from, to, now_time / this.time);
      yield return null;
    }
    now = to;
  }

  public virtual void FadeIn(float t_time, Color t_color) {
    // FadeIn keeps the given colour opaque at the start and clears its alpha at the end, the
    // reverse of FadeOut.
    to = from = t_color;
    to.a = 0;
    this.time = t_time;
    StartSequence("FadeUpdate");
  }

  public virtual void FadeOut(float t_time, Color t_color) {
    to = from = t_color;
    from.a = 0;
    this.time = t_time;
    StartSequence("FadeUpdate");
  }
}
