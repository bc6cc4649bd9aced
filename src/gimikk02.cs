/*
 * A target that, when struck by a ball-tagged object, destroys the ball, queues the mato sound and
 * then tips itself back on X while tilting siten the other way by the same amount, destroying
 * itself when done.
 */
using System;

[Serializable()]
public class gimikk02 : UnityEngine.MonoBehaviour
{
	public bool one;
	public int count;
	public UnityEngine.GameObject siten;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		bool on = true;
		if (this.one == on)
		{
			// count 0 through 70 gives 71 frames of 2 degrees, 142 in total; at 71 the object is
			// destroyed.
			if (this.count <= 70)
			{
				float newX = this.transform.eulerAngles.x - 2;
				UnityEngine.Vector3 angles = this.transform.eulerAngles;
				angles.x = newX;
				this.transform.eulerAngles = angles;
				float viewX = this.siten.transform.eulerAngles.x + 2;
				UnityEngine.Vector3 viewAngles = this.siten.transform.eulerAngles;
				viewAngles.x = viewX;
				this.siten.transform.eulerAngles = viewAngles;
			}
			else
			{
				UnityEngine.Object.Destroy(this.gameObject);
				this.one = false;
			}
			this.count++;
		}
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision col)
	{
		if (col.gameObject.tag == "ball")
		{
			this.one = true;
			this.count = 0;
			SEplayr.mato = true;
			UnityEngine.Object.Destroy(col.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
