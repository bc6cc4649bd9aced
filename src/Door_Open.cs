/*
 * Swings two door objects open once a plyer-tagged collider enters this trigger while the static
 * Door_Open.flag is true; that entry also queues the mato sound through SEplayr.
 */
using System;
using UnityEngine;

[Serializable()]
public class Door_Open : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static bool flag;
	public int kakudo;
	public UnityEngine.GameObject DOOR_LEFT;
	public UnityEngine.GameObject DOOR_RIGHT;
	public bool DOOR_flag;

	public virtual void Update()
	{
		bool on = true;
		if (this.DOOR_flag == on)
		{
			// Slerp at 0.02 covers 2% of the remaining angle each frame, easing the doors open;
			// with kakudo 45 the left door heads for -90 degrees on Y and the right for 45.
			this.DOOR_LEFT.transform.rotation = UnityEngine.Quaternion.Slerp(this.DOOR_LEFT.transform.rotation, UnityEngine.Quaternion.Euler(0, this.kakudo * -2, 0), 0.02f);
			this.DOOR_RIGHT.transform.rotation = UnityEngine.Quaternion.Slerp(this.DOOR_RIGHT.transform.rotation, UnityEngine.Quaternion.Euler(0, this.kakudo, 0), 0.02f);
		}
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider col)
	{
		bool on = true;
		if (col.gameObject.tag == "plyer")
		{
			if (Door_Open.flag == on)
			{
				SEplayr.mato = true;
				this.DOOR_flag = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
