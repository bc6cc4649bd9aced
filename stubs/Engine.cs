// Stand-in for the game engine's object model and frame loop (assembly UnityEngine): not the real
// engine. It runs the game's scripts the way the engine does: Awake on AddComponent, then each
// frame Start, Update, coroutines, OnGUI, deferred Destroy and LoadLevel, then time moves on.
// The host (the example or a test) builds the scene in code and drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side: the scene, the frame loop, input and contacts.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<double, Object>> destroys = new List<KeyValuePair<double, Object>>();
		internal static string levelToLoad;
		internal static double now;
		internal static int frame;

		/// <summary>Every sound started, by clip name, in order.</summary>
		public static readonly List<string> Sounds = new List<string>();
		/// <summary>Every exception a script threw; the engine logs it and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>The live objects of the scene, in creation order.</summary>
		public static IEnumerable<GameObject> Objects { get { return scene.Where(g => !g.destroyed); } }

		/// <summary>Empties the scene and resets time, input and the logs.</summary>
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray()) go.Kill();
			scene.Clear(); behaviours.Clear(); coroutines.Clear(); destroys.Clear();
			Sounds.Clear(); Errors.Clear();
			levelToLoad = null; Application.loadedLevelName = null;
			now = 0; frame = 0; Time.timeScale = 1;
			Input.Reset();
			Physics.gravity = new Vector3(0, -9.81f, 0);
			GUI.color = Color.white;
		}

		/// <summary>A GameObject kept out of the scene: never updated, copied in by Instantiate.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			scene.Remove(go);
			go.inScene = false;
			return go;
		}

		public static void Key(KeyCode key, bool held) { Input.Set(Input.keys, key, held); }
		public static void MouseButton(int button, bool held) { Input.Set(Input.buttons, button, held); }
		public static void MousePosition(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
		public static void Scroll(float amount) { Input.scroll = amount; }

		/// <summary>A and B meet: a trigger contact if either collider is a trigger, else a collision.</summary>
		public static void Touch(GameObject a, GameObject b)
		{
			if (IsTrigger(a) || IsTrigger(b)) Contact(a, b, "OnTriggerEnter");
			else
			{
				a.Send("OnCollisionEnter", new Collision(b), false);
				b.Send("OnCollisionEnter", new Collision(a), false);
			}
		}

		/// <summary>A and B stay in touch for this frame (triggers).</summary>
		public static void Stay(GameObject a, GameObject b) { Contact(a, b, "OnTriggerStay"); }

		/// <summary>A and B part (triggers).</summary>
		public static void Leave(GameObject a, GameObject b) { Contact(a, b, "OnTriggerExit"); }

		static bool IsTrigger(GameObject go)
		{
			Collider c = go.GetComponent<Collider>();
			return c != null && c.isTrigger;
		}

		static void Contact(GameObject a, GameObject b, string message)
		{
			a.Send(message, b.GetComponent<Collider>(), false);
			b.Send(message, a.GetComponent<Collider>(), false);
		}

		/// <summary>Runs frames: Start, Update, coroutines, OnGUI, deferred work, then time.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame()
		{
			Input.BeginFrame();
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.Live && !b.started && b.enabled)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.Live && b.started && b.enabled) b.Call("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.owner.Live && frame >= c.resumeFrame && now >= c.resumeTime - 1e-9) c.Step();
			coroutines.RemoveAll(c => c.done || !c.owner.Live);
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.Live && b.started && b.enabled) b.Call("OnGUI");
			foreach (KeyValuePair<double, Object> d in destroys.ToArray())
			{
				if (d.Key <= now + 1e-9)
				{
					destroys.Remove(d);
					d.Value.Kill();
				}
			}
			if (levelToLoad != null)
			{
				Application.loadedLevelName = levelToLoad;
				Console.WriteLine("level: " + levelToLoad);
				levelToLoad = null;
				// Only the old scene is emptied and no new level is built, so the scene stays
				// empty after a load. Unity builds the named scene's objects and keeps those
				// marked DontDestroyOnLoad. loadedLevelName is also null here until the first
				// load, while Unity names the open level from the start.
				foreach (GameObject go in scene.ToArray()) go.Kill();
			}
			behaviours.RemoveAll(b => b.destroyed);
			Input.EndFrame();
			now += Time.deltaTime;
			frame++;
		}

		internal static void Destroy(Object obj, double delay)
		{
			if (!ReferenceEquals(obj, null) && !obj.destroyed)
				destroys.Add(new KeyValuePair<double, Object>(now + delay, obj));
		}

		internal static object Invoke(object target, MethodInfo method, object[] args)
		{
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, target.GetType().Name + "." + method.Name);
				return null;
			}
		}

		/// <summary>A script's exception is logged and kept; the frame goes on.</summary>
		internal static void Report(Exception e, string where)
		{
			Errors.Add(e);
			Console.WriteLine("error: " + e.GetType().Name + " in " + where + ": " + e.Message);
		}
	}

	public class Object
	{
		internal bool destroyed;
		public string name;

		internal virtual void Kill() { destroyed = true; }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

		/// <summary>A live copy of a GameObject in the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects can be copied here: any other Object throws an
			// InvalidCastException, whereas Unity also clones a component (with its object) and
			// other assets.
			return ((GameObject)original).Copy(position, rotation);
		}

		internal Object Clone() { return (Object)MemberwiseClone(); }

		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		/// <summary>A destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			if (Gone(a) || Gone(b)) return Gone(a) && Gone(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
			transform = AddComponent<Transform>();
		}

		GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
		}

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Engine.behaviours.Add(b);
				// OnEnable is never called here, unlike Unity, which calls it right after Awake.
				if (inScene) b.Call("Awake");
			}
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components) if (!c.destroyed && c is T) found.Add((T)c);
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(g => !g.destroyed && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.scene.FirstOrDefault(g => !g.destroyed && g.tag == tag);
		}

		public void SendMessage(string methodName) { Send(methodName, null, true); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

		/// <summary>Calls the method of that name on every script of the object; an IEnumerator runs as a coroutine.</summary>
		internal void Send(string methodName, object value, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.destroyed && b.Call(methodName, value)) received = true;
			}
			if (!received && requireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		internal GameObject Copy(Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(name + "(Clone)", true);
			copy.tag = tag;
			Dictionary<object, object> map = new Dictionary<object, object>();
			map[this] = copy;
			foreach (Component c in components)
			{
				Component k = (Component)c.Clone();
				k.gameObject = copy;
				k.Copied();
				copy.components.Add(k);
				map[c] = k;
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.scene.Add(copy);
			foreach (Component k in copy.components)
			{
				// References to the original or its parts point at the copy's, as the engine does.
				for (Type t = k.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(k);
						if (v != null && map.ContainsKey(v)) f.SetValue(k, map[v]);
					}
				}
			}
			foreach (Component k in copy.components)
			{
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null)
				{
					Engine.behaviours.Add(b);
					b.Call("Awake");
				}
			}
			return copy;
		}

		internal override void Kill()
		{
			if (destroyed) return;
			base.Kill();
			Engine.scene.Remove(this);
			// No OnDisable or OnDestroy message is sent on destruction here, unlike Unity.
			foreach (Component c in components.ToArray()) c.Kill();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }

		/// <summary>Called on a fresh copy made by Instantiate.</summary>
		internal virtual void Copied() { }

		internal override void Kill()
		{
			base.Kill();
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		internal bool Live { get { return !destroyed && gameObject.inScene && !gameObject.destroyed; } }

		internal override void Copied() { started = false; }

		/// <summary>Calls a method of any access by name; a returned IEnumerator runs as a coroutine.</summary>
		internal bool Call(string methodName, object value = null)
		{
			string key = GetType().FullName + "." + methodName;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == methodName && m.GetParameters().Length <= 1));
				methods[key] = found = list.ToArray();
			}
			if (found.Length == 0) return false;
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == (value == null ? 0 : 1)) ?? found[0];
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			IEnumerator routine = Engine.Invoke(this, method, args) as IEnumerator;
			if (routine != null) StartCoroutine(routine);
			return true;
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return Begin((IEnumerator)Engine.Invoke(this, method, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines) if (c.owner == this && c.name == methodName) c.done = true;
		}

		Coroutine Begin(IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this, name = methodName };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}
	}

	/// <summary>A running coroutine: resumes after a frame, or after a WaitForSeconds in scaled time.</summary>
	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string name;
		internal bool done;
		internal int resumeFrame;
		internal double resumeTime;

		internal void Step()
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.Report(e, owner.GetType().Name);
				more = false;
			}
			if (!more) { done = true; return; }
			resumeFrame = Engine.frame + 1;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeTime = wait != null ? Engine.now + wait.seconds : 0;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public sealed class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>
		/// A copy starts with no children, so Instantiate here copies one object without its child
		/// objects; Unity copies the whole hierarchy.
		/// </summary>
		internal override void Copied() { children = new List<Transform>(); parentTransform = null; }

		/// <summary>Keeps the child list; positions stay world ones.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			// Only the child list changes. A child's position never follows later moves or turns
			// of its parent here, as it does in Unity.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	public static class Time
	{
		/// <summary>
		/// Unity's deltaTime is the measured length of the last frame; here every frame is the same
		/// length, so timings depend only on the frame count.
		/// </summary>
		static float scale = 1;
		/// <summary>1/60 s a frame, times timeScale.</summary>
		public static float deltaTime { get { return scale / 60f; } }
		public static float time { get { return (float)Engine.now; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>Recorded now; the scene is cleared at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Input
	{
		internal static readonly HashSet<object> keys = new HashSet<object>(), buttons = new HashSet<object>();
		static HashSet<object> lastKeys = new HashSet<object>(), lastButtons = new HashSet<object>();
		static HashSet<object> frameKeys = new HashSet<object>(), frameButtons = new HashSet<object>();
		static Vector3 lastMouse, mouseDelta;
		internal static float scroll;
		public static Vector3 mousePosition { get; internal set; }

		internal static void Set(HashSet<object> held, object what, bool on)
		{
			if (on) held.Add(what); else held.Remove(what);
		}

		internal static void Reset()
		{
			keys.Clear(); buttons.Clear(); lastKeys.Clear(); lastButtons.Clear(); frameKeys.Clear(); frameButtons.Clear();
			mousePosition = lastMouse = mouseDelta = Vector3.zero;
			scroll = 0;
		}

		internal static void BeginFrame()
		{
			frameKeys = new HashSet<object>(keys);
			frameButtons = new HashSet<object>(buttons);
			mouseDelta = mousePosition - lastMouse;
		}

		internal static void EndFrame()
		{
			lastKeys = frameKeys;
			lastButtons = frameButtons;
			lastMouse = mousePosition;
		}

		public static bool GetKey(KeyCode key) { return frameKeys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return frameKeys.Contains(key) && !lastKeys.Contains(key); }
		public static bool GetMouseButton(int button) { return frameButtons.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return frameButtons.Contains(button) && !lastButtons.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return !frameButtons.Contains(button) && lastButtons.Contains(button); }

		/// <summary>Horizontal: D minus A; Vertical: W minus S; Mouse X/Y: the move since the last frame times 0.1.</summary>
		public static float GetAxis(string axisName)
		{
			switch (axisName)
			{
				// Keys give -1, 0 or 1 at once, while Unity's default keyboard axes ramp toward
				// the target over several frames.
				case "Horizontal": return (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
				case "Vertical": return (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0);
				case "Mouse X": return mouseDelta.x * 0.1f;
				case "Mouse Y": return mouseDelta.y * 0.1f;
				case "Mouse ScrollWheel": return scroll;
			}
			throw new ArgumentException("Input Axis " + axisName + " is not setup.");
		}
	}

	/// <summary>
	/// Only these seven keys exist here, with Unity's values; parsing any other key name fails.
	/// </summary>
	public enum KeyCode { A = 97, D = 100, Q = 113, S = 115, W = 119, Z = 122, Space = 32 }
}
