/*
 * Builds the scene that Program drives: named and tagged GameObjects with engine components and
 * the game's scripts. The scripts' public fields are wired to each other and to blank named
 * textures and clips. AddComponent runs a script's Awake at once, so fields set after it reach the
 * script only from Start on, and Start waits for the first Engine.Step. Projectile, the emitter's
 * bullet and puu_hell are prefabs kept out of the scene and copied in by Instantiate.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Stage01's objects made in code, with the names, tags and fields that the scripts look up or
/// that the scene would set. Textures and clips are blank placeholders, named.
/// </summary>
public class Stage01
{
	public GameObject Player, Body, Hatu, Projectile, ZunPuu, Camera, Rig, Kameraiti, Maku, Bgm, Se, Tutorial, Lives, Time, Pause, Floor, Enemy, Mato, Goal;

	public Stage01()
	{
		Player = Make("Gorilla", "plyer", new Vector3(0, 0, 0));
		Player.AddComponent<Rigidbody>();
		Player.AddComponent<Collider>();
		Player.AddComponent<Animation>();
		Body = Make("Gorilla(1)", null, Vector3.zero);
		Body.AddComponent<Renderer>();
		// Parenting puts Body in Player's child list, so Player's GetComponentsInChildren finds
		// Body's Renderer, and destroying Player destroys Body too.
		Body.transform.parent = Player.transform;
		Maku = Make("kamera_maku", null, Vector3.zero);
		Maku.AddComponent<Renderer>();
		Kameraiti = Make("kameraiti", null, new Vector3(0, 3, -8));
		Kameraiti.transform.parent = Player.transform;
		Camera = Make("Main Camera", "MainCamera", new Vector3(0, 3, -8));
		Camera.AddComponent<UnityEngine.Camera>();
		Rig = Make("kamerakaiten", null, new Vector3(0, 3, -8));
		Camera.transform.parent = Rig.transform;

		Bgm = Make("BGM", null, Vector3.zero);
		Bgm.AddComponent<AudioSource>().clip = new AudioClip("stage01_bgm");
		Bgm.AddComponent<BGM>().bgm_Boss = new AudioClip("boss_bgm");
		Se = Make("SE", null, Vector3.zero);
		Se.AddComponent<AudioSource>();
		SEplayr se = Se.AddComponent<SEplayr>();
		// Every public AudioClip field of SEplayr gets a clip named after the field, so each sound
		// shows up by field name in Engine.Sounds and the output.
		foreach (FieldInfo f in typeof(SEplayr).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(se, new AudioClip(f.Name));

		Pause = Make("pouse", null, new Vector3(0.5f, 0.5f, 0));
		Pause.AddComponent<GUIText>().text = "PAUSE";
		Lives = MakeLives();
		Time = Make("time", null, Vector3.zero);
		Time.AddComponent<GUIText>();
		// This is the same GUIText that Program prints as the time text.
		Time.AddComponent<time>().screen_scor = Time.guiText;

		sousa02 walker = Player.AddComponent<sousa02>();
		walker.pouse = Pause.guiText;
		walker.BgmObject = Bgm;
		walker.Life = Lives;

		Hatu = Make("hatu", null, new Vector3(0, 1, 1));
		Hatu.transform.parent = Player.transform;
		Projectile = Engine.Prefab("puu");
		Projectile.tag = "ball";
		Projectile.AddComponent<Rigidbody>();
		Projectile.AddComponent<Collider>();
		puu shot = Projectile.AddComponent<puu>();
		// Fields that point at scene objects stay shared by every copy; only references to the
		// prefab itself or its components are redirected to the copy.
		shot.gorira = Player;
		shot.hatu = Hatu;
		Projectile.AddComponent<kusokesi>();
		PoopThrower thrower = Hatu.AddComponent<PoopThrower>();
		thrower.Projectile = Projectile;
		thrower.unnko = Make("unnko", null, new Vector3(0.9f, 0.1f, 0)).AddComponent<GUITexture>();
		thrower.unnko_soto = Make("unnko_soto", null, new Vector3(0.9f, 0.1f, 0)).AddComponent<GUITexture>();
		thrower.unnko_nai_t = new Texture2D("unnko_nai");
		thrower.unnko_soto_t = new Texture2D("unnko_soto");
		kusohassya emitter = Hatu.AddComponent<kusohassya>();
		emitter.bulletPrefab = Engine.Prefab("kuso");
		emitter.bulletPrefab.tag = "ball";
		emitter.bulletPrefab.AddComponent<Rigidbody>();
		emitter.bulletPrefab.AddComponent<Collider>();
		emitter.bulletPrefab.AddComponent<kusokesi>();
		emitter.gorira = Player;

		ZunPuu = Make("zun_puu", null, new Vector3(0, -50, 0));
		ZunPuu.AddComponent<Collider>();
		ZunPuu.AddComponent<ParticleSystem>();
		zun_puu pickup = ZunPuu.AddComponent<zun_puu>();
		pickup.kaihuku = 20;
		pickup.hatu = Hatu;
		pickup.particle = ZunPuu;

		Rig.AddComponent<mousukamera04>();

		Tutorial = Make("setumei", null, new Vector3(0.5f, 0.5f, 0));
		Tutorial.AddComponent<GUITexture>().texture = new Texture2D("setumei01");
		ivent tutorial = Tutorial.AddComponent<ivent>();
		tutorial.setumei = Tutorial.guiTexture;
		tutorial.StageTexture2 = new Texture2D("setumei02");
		tutorial.StageTexture3 = new Texture2D("setumei03");
		tutorial.BgmObject = Bgm;

		Floor = Make("floor", "floor", new Vector3(0, -1, 0));
		// Physics.Raycast treats position and localScale as a box, so the floor spans x and z from
		// -50 to 50 and y from -1.5 to -0.5.
		Floor.transform.localScale = new Vector3(100, 1, 100);
		Floor.AddComponent<Collider>();

		Enemy = Make("enemy01", "enemy", new Vector3(0, 0, 10));
		Enemy.AddComponent<Collider>();
		Enemy.AddComponent<Animator>();
		Enemy.AddComponent<Renderer>();
		enemy01_anim guard = Enemy.AddComponent<enemy01_anim>();
		guard.target = Player;
		guard.body = Enemy;
		guard.puu_hell = Engine.Prefab("puu_hell");
		// This is a trigger collider, so Engine.Touch with a copy sends OnTriggerEnter instead of
		// OnCollisionEnter.
		guard.puu_hell.AddComponent<Collider>().isTrigger = true;
		guard.puu_hell.AddComponent<ParticleSystem>();
		puuheal heal = guard.puu_hell.AddComponent<puuheal>();
		heal.kaihuku = 50;
		heal.hatu = Hatu;
		heal.partical = guard.puu_hell;

		Mato = Make("mato", "mato", new Vector3(5, 0, 5));
		Mato.AddComponent<Collider>();
		Mato.AddComponent<Renderer>();
		mato target = Mato.AddComponent<mato>();
		// All four fields point at Mato itself.
		target.zun_puu_mato = target.zun_puu_Top = target.zun_puu_Top2 = target.zun_puu_top = Mato;
		target.puu = new Material("puu");

		Goal = Make("gorl", null, new Vector3(0, 0, 30));
		Goal.AddComponent<Collider>();
		Goal.AddComponent<gorl>().kamera_maku = Maku;
	}

	GameObject MakeLives()
	{
		GameObject[] icons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The icons sit at x 0.5, 0.55 and 0.6 of the screen width, each with a 32 by 32 pixel
			// inset.
			icons[i] = Make("banana" + (i + 1), null, new Vector3(0.5f + 0.05f * i, 0.5f, 0));
			icons[i].AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 32, 32);
		}
		// The life script is on the third icon, which is returned, so Stage01.Lives is that icon
		// and Program finds life on it.
		life lives = icons[2].AddComponent<life>();
		lives.banana1 = icons[0];
		lives.banana2 = icons[1];
		lives.banana3 = icons[2];
		lives.screen_banana1 = icons[0].guiTexture;
		lives.screen_banana2 = icons[1].guiTexture;
		lives.screen_banana3 = icons[2].guiTexture;
		lives.lifes = new Texture2D("banana");
		lives.zerolife = new Texture2D("banana_zero");
		return icons[2];
	}

	static GameObject Make(string name, string tag, Vector3 position)
	{
		GameObject go = new GameObject(name);
		// A null tag keeps the default "Untagged".
		if (tag != null) go.tag = tag;
		go.transform.position = position;
		return go;
	}
}
