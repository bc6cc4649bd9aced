// Stand-in for the game engine's devices and components (assembly UnityEngine): not the real engine.
// No renderer, sound device or physics solver: values are stored and readable, sounds and level
// loads are written to the console, contacts come from the host (Engine.Touch/Stay/Leave).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public enum TextureFormat { ARGB32 = 5 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		public Texture2D(string name) { this.name = name; }
		/// <summary>
		/// SetPixel and Apply do nothing here, so the texture keeps no pixels; in Unity, SetPixel
		/// writes one and Apply uploads the changes.
		/// </summary>
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		internal Material Copy() { return new Material(name) { color = color }; }
	}

	public class Renderer : Component
	{
		Material shown;
		/// <summary>Each renderer has its own material, made on first use.</summary>
		public Material material
		{
			get { return shown ?? (shown = new Material(gameObject.name)); }
			set { shown = value; }
		}
		internal override void Copied() { if (shown != null) shown = shown.Copy(); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}

	public class Collider : Component
	{
		/// <summary>Set by the host: contacts with a trigger arrive as OnTrigger messages.</summary>
		public bool isTrigger;
	}

	public class CharacterController : Component { }

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest box (position, localScale) of an object with a Collider along the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in Engine.scene)
			{
				if (go.destroyed || go.GetComponent<Collider>() == null) continue;
				// Every object with a Collider counts as an unrotated box of its position and
				// localScale. A ray starting inside a box hits it at distance 0, while Unity
				// ignores colliders a ray starts in.
				Vector3 half = go.transform.localScale / 2, c = go.transform.position;
				float near = 0, far = float.MaxValue;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { c.x - half.x, c.y - half.y, c.z - half.z }, hi = { c.x + half.x, c.y + half.y, c.z + half.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f)
					{
						if (o[i] < lo[i] || o[i] > hi[i]) far = -1;
						continue;
					}
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance) hit = new RaycastHit { transform = go.transform, distance = near };
			}
			return hit.transform != null;
		}
	}

	/// <summary>A 60 degree perspective camera.</summary>
	public class Camera : Behaviour
	{
		/// <summary>The camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.scene)
					if (!go.destroyed && go.tag == "MainCamera" && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}

		/// <summary>z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float halfHeight = p.z * (float)Math.Tan(30 * Mathf.Deg2Rad);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
			return transform.position + transform.right * (nx * halfWidth) + transform.up * (ny * halfHeight) + transform.forward * p.z;
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(p.x, p.y, 1)) - transform.position);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 600 here; Unity gives the size of the actual screen or window.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public Vector2 pixelOffset;
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>Inside the inset placed at the transform's position as a fraction of the screen.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			float x = transform.position.x * Screen.width + pixelInset.x, y = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= x && screenPosition.x <= x + pixelInset.width && screenPosition.y >= y && screenPosition.y <= y + pixelInset.height;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Writes each sound it starts to the console and to Engine.Sounds.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop, while in Unity it turns false when the clip ends.
			isPlaying = true;
			Heard(clip);
		}

		public void Stop() { isPlaying = false; }

		public void PlayOneShot(AudioClip sound) { Heard(sound); }

		static void Heard(AudioClip sound)
		{
			if (sound == null) return;
			Engine.Sounds.Add(sound.name);
			Console.WriteLine("sound: " + sound.name);
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		internal override void Copied() { parameters = new Dictionary<string, object>(parameters); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
	}

	public class Animation : Behaviour
	{
		string current;
		public void CrossFade(string animation) { current = animation; }
		/// <summary>
		/// fadeLength is ignored and no clip ever ends, so IsPlaying stays true for the last name;
		/// in Unity, a clip that does not loop ends.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { current = animation; }
		public bool IsPlaying(string name) { return current == name; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	/// <summary>Linear between keys, holding the ends; length is the number of keys.</summary>
	public class AnimationCurve
	{
		readonly Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public int length { get { return keys.Length; } }

		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					// Straight lines between keys; Unity's curves interpolate using each key's
					// tangents.
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			}
			return keys[keys.Length - 1].value;
		}
	}
}
