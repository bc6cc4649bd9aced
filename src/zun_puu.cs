/*
 * A dropped item that, when the player collides with it, plays particle, sends Puu_Hell with
 * kaihuku to hatu, queues the heel sound and destroys itself.
 */
using System;

[Serializable()]
public class zun_puu : UnityEngine.MonoBehaviour
{
	public int kaihuku;
	public UnityEngine.GameObject hatu;
	public UnityEngine.GameObject particle;

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision coloj)
	{
		if (coloj.gameObject.tag == "plyer")
		{
			this.particle.particleSystem.Play();
			this.hatu.SendMessage("Puu_Hell", this.kaihuku);
			SEplayr.heel = true;
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
