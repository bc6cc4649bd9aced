/*
 * On a hit by a ball-tagged object, queues the potya sound, gives four linked objects the puu
 * material and destroys the ball.
 */
using System;

[Serializable()]
public class kanban_puu : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject zun_puu_mato;
	public UnityEngine.GameObject zun_puu_Top;
	public UnityEngine.GameObject zun_puu_Top2;
	public UnityEngine.GameObject zun_puu_top;
	public UnityEngine.Material puu;

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision col)
	{
		if (col.gameObject.tag == "ball")
		{
			SEplayr.potya = true;
			// Setting renderer.material changes only that renderer, not others sharing its
			// previous material.
			this.zun_puu_mato.renderer.material = this.puu;
			this.zun_puu_Top.renderer.material = this.puu;
			this.zun_puu_Top2.renderer.material = this.puu;
			this.zun_puu_top.renderer.material = this.puu;
			UnityEngine.Object.Destroy(col.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
