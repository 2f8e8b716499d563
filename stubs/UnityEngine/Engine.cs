// Stand-in for the Unity engine: only what the game's scripts call, done plainly. Nothing is drawn
// and nothing is heard: GUI calls are recorded, and sounds, URLs and level loads are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: the live scene, the level builders, the frame loop, and what a frame drew or said.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<int, Action> Levels = new();
		public static readonly List<GameObject> Scene = new();
		public static readonly List<string> Drawn = new();
		public static readonly List<string> Said = new();
		public static readonly Dictionary<string, float> Axes = new();
		public static bool quit;
		internal static readonly Dictionary<Object, float> doomed = new();
		internal static int? nextLevel;

		public static void Load(int level)
		{
			Scene.Clear();
			Drawn.Clear();
			doomed.Clear();
			Levels[level]();
		}

		internal static void Say(string line)
		{
			Said.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>A touch at screen pixel (x, y), top-left origin, then one frame.</summary>
		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.down = true;
			Frame();
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / 0.02); i > 0 && !quit; i--)
				Frame();
		}

		public static void Frame()
		{
			// Each frame here is a fixed 0.02 s times timeScale, and FixedUpdate runs exactly once
			// in each unpaused frame; in Unity the frame time varies, and FixedUpdate can run zero
			// or several times in one frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			// Components added during this frame take part from the next one.
			var live = Scene.SelectMany(o => o.components).ToList();
			foreach (var c in live.Where(c => !c.started))
			{
				c.started = true;
				c.Call("Start");
			}
			if (Time.timeScale > 0)
			{
				live.ForEach(c => c.Call("FixedUpdate"));
				Physics2D.Step();
			}
			live.ForEach(c => c.Call("Update"));
			Drawn.Clear();
			foreach (var c in live)
			{
				GUIUtility.scale = new Vector2(1, 1);
				// OnGUI is called once a frame here; Unity calls it once for each GUI event.
				c.Call("OnGUI");
			}
			Input.down = false;
			foreach (var obj in doomed.Where(d => d.Value <= Time.time).Select(d => d.Key).ToList())
			{
				doomed.Remove(obj);
				if (obj is Component part)
					part.gameObject.components.Remove(part);
				else
					Scene.Remove((GameObject)obj);
			}
			if (nextLevel is int level)
			{
				nextLevel = null;
				Load(level);
			}
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj, float t = 0)
		{
			if (obj != null)
				Engine.doomed[obj] = Time.time + t;
		}

		public static Object Instantiate(Object original)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = source.transform.position;
			foreach (var c in source.components)
				copy.components.Add(c.Clone(copy));
			copy.components.ForEach(c => c.Call("Awake"));
			return original is Component part ? copy.components[source.components.IndexOf(part)] : copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate(original);
			(copy as GameObject ?? ((Component)copy).gameObject).transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.Scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			c.Call("Awake");
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.Scene.FirstOrDefault(o => o.tag == tag);

		internal void Send(string method, object arg) => components.ToList().ForEach(c => c.Call(method, arg));
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component Clone(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			copy.started = false;
			return copy;
		}

		// Lifecycle and message methods are found by name, private or public.
		internal void Call(string method, params object[] args) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}

	public class MonoBehaviour : Component { }

	public class HideInInspector : Attribute { }

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;

		/// <summary>
		/// relativeTo is ignored here and the angle is spread over the Euler components; Unity
		/// rotates around the axis in the given space.
		/// </summary>
		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			float length = MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			if (length > 0)
				eulerAngles += axis * (angle / length);
		}
	}

	public class Animator : Component
	{
		public Dictionary<string, object> values = new();

		public void SetBool(string name, bool value) => values[name] = value;
		public void SetInteger(string name, int value) => values[name] = value;
		public override string ToString() => string.Join(" ", values.Select(v => v.Key + "=" + v.Value));

		internal override Component Clone(GameObject owner)
		{
			var copy = (Animator)base.Clone(owner);
			copy.values = new(values);
			return copy;
		}
	}

	// Nothing is drawn, so a burst only lasts its duration.
	public class ParticleSystem : Component
	{
		public bool loop = true;
		public float duration = 1;

		public void Play() { }
	}

	public class Texture : Object { }

	public class GUISkin : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Say("sound " + clip?.name);
	}

	public static class Resources
	{
		// Files under Resources/ beside the program, by extension; each is named by its path.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			Object found = File.Exists(file + ".png") ? new Texture()
				: File.Exists(file + ".guiskin") ? new GUISkin()
				: File.Exists(file + ".wav") ? new AudioClip() : null;
			if (found != null)
				found.name = path;
			return found;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new();

		public static int GetInt(string key) => values.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Engine.Say("level " + index);
			Engine.nextLevel = index;
		}

		public static void Quit()
		{
			Engine.Say("quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url) => Engine.Say("open " + url);
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}
}
