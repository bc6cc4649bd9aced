/*
 * Plays sound effects requested through static flags: any script sets a flag such as SEplayr.heel
 * to true, and the next Update here plays the clip of the same stem on the attached audio source
 * and clears the flag. Several flags set in one frame all play together, while setting one flag
 * twice before Update yields a single playback. Because the flags are static, the first SEplayr
 * instance to update in a frame consumes them.
 */
using System;

[Serializable()]
public class SEplayr : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioClip SEenemy;
	public UnityEngine.AudioClip SEatack;
	public UnityEngine.AudioClip SEpuu;
	public UnityEngine.AudioClip SEjump;
	public UnityEngine.AudioClip SEheel;
	public UnityEngine.AudioClip SEhyouzi;
	public UnityEngine.AudioClip SEkuria;
	public UnityEngine.AudioClip SEmato;
	public UnityEngine.AudioClip SEwolk;
	public UnityEngine.AudioClip SEpotya;
	public UnityEngine.AudioClip SEkami;
	public UnityEngine.AudioClip SEtitle;
	public UnityEngine.AudioClip SE_BOSS_shot;
	public UnityEngine.AudioClip SE_BOSS_atack;
	public UnityEngine.AudioClip SE_stage02_ivent07_01;
	public UnityEngine.AudioClip SE_stage02_ivent07_02;
	public UnityEngine.AudioClip SE_stage02_ivent07_03;
	public UnityEngine.AudioClip SE_stage03_ivent01_01;
	public UnityEngine.AudioClip SE_stage03_ivent_Boss_01;
	/// <summary>
	/// NonSerialized keeps the request flags out of the inspector; as statics they also survive
	/// scene loads until something consumes them.
	/// </summary>
	[NonSerialized]
	public static bool enemy;
	[NonSerialized]
	public static bool atack;
	[NonSerialized]
	public static bool puu;
	[NonSerialized]
	public static bool jump;
	[NonSerialized]
	public static bool heel;
	[NonSerialized]
	public static bool hyouzi;
	[NonSerialized]
	public static bool kuria;
	[NonSerialized]
	public static bool mato;
	[NonSerialized]
	public static bool wolk;
	[NonSerialized]
	public static bool potya;
	[NonSerialized]
	public static bool kami;
	[NonSerialized]
	public static bool title;
	[NonSerialized]
	public static bool Boss_shot;
	[NonSerialized]
	public static bool Boss_atack;
	[NonSerialized]
	public static bool stage02_ivent07_01;
	[NonSerialized]
	public static bool stage02_ivent07_02;
	[NonSerialized]
	public static bool stage02_ivent07_03;
	[NonSerialized]
	public static bool stage03_ivent01_01;
	[NonSerialized]
	public static bool stage03_ivent_Boss_01;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Comparing with a local true is the same as testing each flag directly.
		bool on = true;
		if (SEplayr.enemy == on)
		{
			// PlayOneShot layers the clip on top of whatever the source is playing, so overlapping
			// effects do not cut each other off.
			this.audio.PlayOneShot(SEenemy);
			// Clearing right after playing makes each request fire once; left true, the clip would
			// restart every frame.
			SEplayr.enemy = false;
		}
		if (SEplayr.atack == on)
		{
			this.audio.PlayOneShot(SEatack);
			SEplayr.atack = false;
		}
		if (SEplayr.puu == on)
		{
			this.audio.PlayOneShot(SEpuu);
			SEplayr.puu = false;
		}
		if (SEplayr.jump == on)
		{
			this.audio.PlayOneShot(SEjump);
			SEplayr.jump = false;
		}
		if (SEplayr.heel == on)
		{
			// heel is raised by the hell, puuheal and zun_puu pickups.
			this.audio.PlayOneShot(SEheel);
			SEplayr.heel = false;
		}
		if (SEplayr.hyouzi == on)
		{
			this.audio.PlayOneShot(SEhyouzi);
			SEplayr.hyouzi = false;
		}
		if (SEplayr.kuria == on)
		{
			// kuria is raised by gorl on player contact, just before its fade.
			this.audio.PlayOneShot(SEkuria);
			SEplayr.kuria = false;
		}
		if (SEplayr.mato == on)
		{
			// Door_Open, gimikk02 and mato all raise mato, so they share this one clip.
			this.audio.PlayOneShot(SEmato);
			SEplayr.mato = false;
		}
		if (SEplayr.wolk == on)
		{
			this.audio.PlayOneShot(SEwolk);
			SEplayr.wolk = false;
		}
		if (SEplayr.potya == on)
		{
			// potya comes from both kanban_puu hits and puu landings.
			this.audio.PlayOneShot(SEpotya);
			SEplayr.potya = false;
		}
		if (SEplayr.kami == on)
		{
			this.audio.PlayOneShot(SEkami);
			SEplayr.kami = false;
		}
		if (SEplayr.title == on)
		{
			this.audio.PlayOneShot(SEtitle);
			SEplayr.title = false;
		}
		if (SEplayr.Boss_shot == on)
		{
			this.audio.PlayOneShot(SE_BOSS_shot);
			SEplayr.Boss_shot = false;
		}
		if (SEplayr.Boss_atack == on)
		{
			this.audio.PlayOneShot(SE_BOSS_atack);
			SEplayr.Boss_atack = false;
		}
		if (SEplayr.stage02_ivent07_01 == on)
		{
			this.audio.PlayOneShot(SE_stage02_ivent07_01);
			SEplayr.stage02_ivent07_01 = false;
		}
		if (SEplayr.stage02_ivent07_02 == on)
		{
			this.audio.PlayOneShot(SE_stage02_ivent07_02);
			SEplayr.stage02_ivent07_02 = false;
		}
		if (SEplayr.stage02_ivent07_03 == on)
		{
			this.audio.PlayOneShot(SE_stage02_ivent07_03);
			SEplayr.stage02_ivent07_03 = false;
		}
		if (SEplayr.stage03_ivent01_01 == on)
		{
			this.audio.PlayOneShot(SE_stage03_ivent01_01);
			SEplayr.stage03_ivent01_01 = false;
		}
		if (SEplayr.stage03_ivent_Boss_01 == on)
		{
			this.audio.PlayOneShot(SE_stage03_ivent_Boss_01);
			SEplayr.stage03_ivent_Boss_01 = false;
		}
	}

	public virtual void Main()
	{
	}
}
