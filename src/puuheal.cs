/*
 * A pickup spinning 1 degree per frame on Y; when the player enters its trigger it plays the
 * partical effect, sends Puu_Hell with kaihuku to hatu, queues the heel sound and destroys itself.
 */
using System;

[Serializable()]
public class puuheal : UnityEngine.MonoBehaviour
{
	public int kaihuku;
	public UnityEngine.GameObject partical;
	public UnityEngine.GameObject hatu;

	public virtual void Update()
	{
		float newY = this.transform.eulerAngles.y + 1;
		UnityEngine.Vector3 angles = this.transform.eulerAngles;
		angles.y = newY;
		this.transform.eulerAngles = angles;
	}

	public virtual void OnTriggerEnter(UnityEngine.Collider col)
	{
		if (col.gameObject.tag == "plyer")
		{
			this.partical.particleSystem.Play();
			this.hatu.SendMessage("Puu_Hell", this.kaihuku);
			SEplayr.heel = true;
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
