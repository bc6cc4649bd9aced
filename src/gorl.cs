/*
 * A goal: player contact queues the kuria sound and raises the event flag, then a black overlay
 * fades in for 90 frames before stage02 loads.
 */
using System;

[Serializable()]
public class gorl : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUITexture sore_texture;
	public UnityEngine.GUIText sore_text;
	public UnityEngine.Texture haikei;
	public string scorsuu;
	public string timesuu;
	public bool gool;
	public UnityEngine.GameObject kamera_maku;
	public float maku_color;
	public int count;

	public virtual void Update()
	{
		bool on = true;
		if (this.gool == on)
		{
			if (this.count < 90)
			{
				// Alpha gains 0.01 a frame, so from 0 it is 0.9 at the last fade frame.
				this.maku_color += 0.01f;
				this.kamera_maku.renderer.material.color = new UnityEngine.Color(0, 0, 0, this.maku_color);
			}
			else if (this.count >= 90)
			{
				// The event flag is cleared first because statics outlive LoadLevel.
				ivent.IsEventRunning = false;
				UnityEngine.Application.LoadLevel("stage02");
			}
			this.count++;
		}
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision col)
	{
		if (col.gameObject.tag == "plyer")
		{
			SEplayr.kuria = true;
			this.gool = true;
			ivent.IsEventRunning = true;
		}
	}

	public virtual void Main()
	{
	}
}
