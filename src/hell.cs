/*
 * A pickup spinning 1 degree per frame on Y; on player contact it destroys itself, queues the heel
 * sound and sends Life_Up with 1 to the object named banana3.
 */
using System;
using UnityEngine;

[Serializable()]
public class hell : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject Life;

	public virtual void Update()
	{
		float newY = this.transform.eulerAngles.y + 1;
		UnityEngine.Vector3 angles = this.transform.eulerAngles;
		angles.y = newY;
		this.transform.eulerAngles = angles;
		this.Life = UnityEngine.GameObject.Find("banana3");
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision col)
	{
		if (col.gameObject.tag == "plyer")
		{
			// Destroy waits until frame end, so the lines after it still run.
			UnityEngine.Object.Destroy(this.gameObject);
			SEplayr.heel = true;
			this.Life.SendMessage("Life_Up", 1);
		}
	}

	public virtual void Main()
	{
	}
}
