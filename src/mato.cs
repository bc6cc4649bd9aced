/*
 * A target that, when a ball-tagged object hits it, gives four linked objects the puu material,
 * queues the mato sound, destroys the ball, then tips itself back 2 degrees per frame on X before
 * destroying itself.
 */
using System;

[Serializable()]
public class mato : UnityEngine.MonoBehaviour
{
	public bool one;
	public int count;
	public UnityEngine.GameObject zun_puu_mato;
	public UnityEngine.GameObject zun_puu_Top;
	public UnityEngine.GameObject zun_puu_Top2;
	public UnityEngine.GameObject zun_puu_top;
	public UnityEngine.Material puu;

	public virtual void Update()
	{
		bool on = true;
		if (this.one == on)
		{
			// count 0 through 20 turns it 42 degrees; at 21 it is destroyed, and count still
			// increments since Destroy waits for frame end.
			if (this.count <= 20)
			{
				float newX = this.transform.eulerAngles.x - 2;
				UnityEngine.Vector3 angles = this.transform.eulerAngles;
				angles.x = newX;
				this.transform.eulerAngles = angles;
			}
			else
			{
				this.one = false;
				UnityEngine.Object.Destroy(this.gameObject);
			}
			this.count++;
		}
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision col)
	{
		if (col.gameObject.tag == "ball")
		{
			this.zun_puu_mato.renderer.material = this.puu;
			this.zun_puu_Top.renderer.material = this.puu;
			this.zun_puu_Top2.renderer.material = this.puu;
			this.zun_puu_top.renderer.material = this.puu;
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
