/*
 * Drives music on the attached audio source: BGM_Play and BGM_Stop control the current clip, while
 * BGM_Boss swaps in bgm_Boss at half volume and plays it.
 */
using System;

[Serializable()]
public class BGM : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip bgm_Boss;

	public virtual void Start()
	{
	}

	public virtual void BGM_Play()
	{
		this.audio.Play();
	}

	public virtual void BGM_Stop()
	{
		this.audio.Stop();
	}

	public virtual void BGM_Boss()
	{
		this.audio.clip = this.bgm_Boss;
		this.audio.volume = 0.5f;
		this.audio.Play();
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
