using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean scene and clean game statics, and ends with no script error.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Engine.Reset();
		UnityEngine.Random.seed = 1;
		ivent.IsEventRunning = true;
		ivent.pouse = false;
		ivent.ivent_num = 0;
		time.myTimer = 1000;
		Door_Open.flag = false;
		foreach (FieldInfo f in typeof(SEplayr).GetFields(BindingFlags.Public | BindingFlags.Static)) f.SetValue(null, false);
	}

	public void Dispose()
	{
		Assert.Empty(Engine.Errors);
	}

	/// <summary>Stage01 as the example makes it, with the tutorial already over and the mouse in the middle.</summary>
	protected static Stage01 Stage()
	{
		Stage01 stage = new Stage01();
		ivent.ivent_num = 1;
		ivent.IsEventRunning = false;
		Engine.MousePosition(400, 300);
		Engine.Step();
		return stage;
	}

	protected static GameObject Make(string name, string tag = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>A bare player, as the scripts look it up.</summary>
	protected static GameObject Player(float x = 0)
	{
		GameObject player = Make("Gorilla", "plyer", x);
		player.AddComponent<Collider>();
		player.AddComponent<Rigidbody>();
		return player;
	}

	/// <summary>A thrown shot, as the game tags it.</summary>
	protected static GameObject Ball()
	{
		GameObject ball = Make("ball", "ball");
		ball.AddComponent<Collider>();
		return ball;
	}

	protected static T Make<T>(string name, string tag = null) where T : Component
	{
		return Make(name, tag).AddComponent<T>();
	}

	/// <summary>A dialogue script on a trigger, with its window, line, picture and screen fade set as the scene sets them.</summary>
	protected static T Dialogue<T>(GameObject player = null, GameObject enemy = null) where T : MonoBehaviour
	{
		GameObject go = Make(typeof(T).Name);
		go.AddComponent<Collider>().isTrigger = true;
		T dialogue = go.AddComponent<T>();
		object[] values = { Make<GUITexture>("window"), Make<GUIText>("line"), new Texture2D("picture"), player, enemy, Make("kamera_maku") };
		string[] names = { "Texture_a", "Text_a", "normalTex", "gorira", "enemy", "kamera_maku" };
		((GameObject)values[5]).AddComponent<Renderer>();
		for (int i = 0; i < names.Length; i++)
		{
			FieldInfo f = typeof(T).GetField(names[i]);
			if (f != null) f.SetValue(dialogue, values[i]);
		}
		return dialogue;
	}

	protected static void Click(int button = 0)
	{
		Engine.MouseButton(button, true);
		Engine.Step();
		Engine.MouseButton(button, false);
		Engine.Step();
	}

	protected static void Hold(KeyCode key, int frames)
	{
		Engine.Key(key, true);
		Engine.Step(frames);
		Engine.Key(key, false);
	}

	protected static int Played(string clip)
	{
		return Engine.Sounds.FindAll(s => s == clip).Count;
	}
}
