/*
 * Grows a sign while a plyer-tagged collider is inside this trigger and shrinks it back after
 * exit, stepping local Y and Z scale by 0.5 per frame between fixed bounds.
 */
using System;
using UnityEngine;

[Serializable()]
public class Kanban : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject kanban;
	public bool KANBAN_flag;
	public int y;
	public int x;

	public virtual void Update()
	{
		bool on = true;
		if (this.KANBAN_flag == on)
		{
			// Growth stops at Y 7 and Z 20; the check comes before the step, so a start of 6.8
			// would end at 7.3.
			if (!(this.kanban.transform.localScale.y >= 7))
			{
				float newY = this.kanban.transform.localScale.y + 0.5f;
				// localScale yields a copy, so the edited vector must be assigned back.
				UnityEngine.Vector3 scale = this.kanban.transform.localScale;
				scale.y = newY;
				this.kanban.transform.localScale = scale;
			}
			if (!(this.kanban.transform.localScale.z >= 20))
			{
				float newZ = this.kanban.transform.localScale.z + 0.5f;
				UnityEngine.Vector3 scale = this.kanban.transform.localScale;
				scale.z = newZ;
				this.kanban.transform.localScale = scale;
			}
		}
		if (!this.KANBAN_flag)
		{
			// The resting size is Y 4.5 and Z 7; from full size Y takes 5 frames and Z 26 frames
			// to return.
			if (!(this.kanban.transform.localScale.y <= 4.5f))
			{
				float newY = this.kanban.transform.localScale.y - 0.5f;
				UnityEngine.Vector3 scale = this.kanban.transform.localScale;
				scale.y = newY;
				this.kanban.transform.localScale = scale;
			}
			if (!(this.kanban.transform.localScale.z <= 7))
			{
				float newZ = this.kanban.transform.localScale.z - 0.5f;
				UnityEngine.Vector3 scale = this.kanban.transform.localScale;
				scale.z = newZ;
				this.kanban.transform.localScale = scale;
			}
		}
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider col)
	{
		if (col.gameObject.tag == "plyer")
		{
			this.KANBAN_flag = true;
		}
	}

	public virtual void OnTriggerExit(UnityEngine.Collider col)
	{
		if (col.gameObject.tag == "plyer")
		{
			this.KANBAN_flag = false;
		}
	}

	public virtual void Main()
	{
	}
}
