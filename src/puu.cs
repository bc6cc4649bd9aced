/*
 * A thrown projectile: Start launches it along the offset from gorira to hatu, and on touching the
 * floor it queues the potya sound, spawns a copy of the zun_puu object half a unit lower and
 * destroys itself.
 */
using System;

[Serializable()]
public class puu : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject gorira;
	public UnityEngine.GameObject hatu;
	public UnityEngine.Vector3 diff;
	public UnityEngine.GameObject zun_puu;

	public virtual void Start()
	{
		this.zun_puu = UnityEngine.GameObject.Find("zun_puu");
		this.diff = this.hatu.transform.position - this.gorira.transform.position;
		// Horizontal speed is eight times the offset with vertical fixed at 5; an offset of (0.5,
		// 0, -0.25) gives (4, 5, -2).
		this.rigidbody.velocity = new UnityEngine.Vector3(this.diff.x * 8, 5, this.diff.z * 8);
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision col)
	{
		if (col.gameObject.tag == "floor")
		{
			SEplayr.potya = true;
			UnityEngine.Vector3 spawnPosition = this.transform.position;
			spawnPosition.y = spawnPosition.y - 0.5f;
			UnityEngine.Object.Instantiate(this.zun_puu, spawnPosition, this.zun_puu.transform.rotation);
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
