/*
 * While a kabe- or kanban-tagged object is inside this trigger it wears the toumei material, and
 * on exit it gets back the material saved on entry.
 */
using System;

[Serializable()]
public class object_toumei : UnityEngine.MonoBehaviour
{
	public UnityEngine.Material moto_kabe;
	public UnityEngine.Material moto_kanban;
	public UnityEngine.Material toumei;

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider col)
	{
		if (col.gameObject.tag == "kabe")
		{
			// One material is saved per tag, so with two kabe objects inside at once both get the
			// later one back.
			this.moto_kabe = col.gameObject.renderer.material;
			col.gameObject.renderer.material = this.toumei;
		}
		if (col.gameObject.tag == "kanban")
		{
			this.moto_kanban = col.gameObject.renderer.material;
			col.gameObject.renderer.material = this.toumei;
		}
	}

	public virtual void OnTriggerExit(UnityEngine.Collider col)
	{
		if (col.gameObject.tag == "kabe")
		{
			col.gameObject.renderer.material = this.moto_kabe;
		}
		if (col.gameObject.tag == "kanban")
		{
			col.gameObject.renderer.material = this.moto_kanban;
		}
	}

	public virtual void Main()
	{
	}
}
