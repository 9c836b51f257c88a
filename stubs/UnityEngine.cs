// Plain stand-in of the Unity engine (it is not Unity): the objects, components, transforms,
// coroutines, assets, sound, animation, input, time and saved preferences that the game's scripts
// call, written from those calls. Host.cs plays the engine's loop (scenes, lifecycle, frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original)
		{
			// In this stub, only a GameObject can be cloned, and passing a component fails the
			// cast. Unity also clones a component along with its object and returns the copied
			// component.
			return Host.Instantiate((GameObject)original);
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null) Host.pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			// The second argument is ignored here. Unity refuses to destroy an asset unless it is
			// true.
			Host.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// Here a child object keeps its whole root alive. Unity applies this only to root
			// objects (or components on them) and warns for any other.
			go.transform.root.gameObject.keep = true;
		}

		/// <summary>As in Unity, a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object obj) { return obj != null; }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;
		internal bool prefab;
		/// <summary>
		/// In this stub any string is accepted as a tag, while Unity throws when the tag is not
		/// defined in the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.roots.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { Transform p = transform.parent; return active && (p == null || p.gameObject.activeInHierarchy); }
		}

		internal bool isPrefab { get { return transform.root.gameObject.prefab; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Host.Refresh(this);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			Type type = Host.FindType(className);
			if (type == null) {
				Debug.LogError("AddComponent: no script named '" + className + "'");
				return null;
			}
			return AddComponent(type);
		}

		/// <summary>
		/// A RectTransform takes the Transform's place; a script gets Unity's serialized defaults and
		/// wakes at once when its object is active in a running scene.
		/// </summary>
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform)) {
				Transform old = transform;
				if (old is RectTransform) return old;
				RectTransform rt = new RectTransform { gameObject = this, parentTransform = old.parentTransform, localPosition = old.localPosition, localScale = old.localScale };
				rt.children.AddRange(old.children);
				foreach (Transform child in rt.children) child.parentTransform = rt;
				if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = rt;
				old.destroyed = true;
				components[0] = rt;
				return rt;
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			Host.SerializedDefaults(c);
			components.Add(c);
			Host.Refresh(this);
			return c;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		/// <summary>Calls the method on every script of this object that has it.</summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed && Host.Call(c, methodName, value, value != null)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Host.ActiveObjects())
				if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		internal bool awoken;
		internal bool enabledState;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		/// <summary>Runs the named IEnumerator method of this script up to its first yield now.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object routine;
			if (!Host.Call(this, methodName, value, value != null, out routine) || !(routine is IEnumerator)) {
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started");
				return null;
			}
			return Host.StartCoroutine(this, methodName, (IEnumerator)routine);
		}

		public void StopCoroutine(string methodName)
		{
			Host.StopCoroutines(this, methodName);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double resumeTime;
		internal int startFrame;
		internal bool stopped;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get { return parentTransform; } }

		public Transform root
		{
			get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public int GetSiblingIndex()
		{
			return parentTransform == null ? Host.roots.IndexOf(gameObject) : parentTransform.children.IndexOf(this);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			Vector3 world = position;
			Vector3 scale = lossyScale;
			if (parentTransform != null) parentTransform.children.Remove(this);
			else Host.roots.Remove(gameObject);
			parentTransform = parent;
			if (parent != null) parent.children.Add(this);
			else if (!gameObject.prefab) Host.roots.Add(gameObject);
			if (worldPositionStays) {
				position = world;
				Vector3 ps = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			Host.Refresh(gameObject);
		}

		/// <summary>Finds a child by name, or a descendant by a path "a/b".</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				Transform next = null;
				foreach (Transform child in t.children)
					if (child.name == part) { next = child; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Vector3 lossyScale
		{
			get {
				Vector3 ps = parentTransform == null ? new Vector3(1, 1, 1) : parentTransform.lossyScale;
				return new Vector3(ps.x * localScale.x, ps.y * localScale.y, ps.z * localScale.z);
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set {
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 p = parentTransform.position, s = parentTransform.lossyScale;
				localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}

		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

		public Vector3 TransformPoint(Vector3 point)
		{
			// Only scale and offset are applied, because transforms in this stub carry no
			// rotation. Unity also rotates the point by the transform's rotation.
			Vector3 p = position, s = lossyScale;
			return new Vector3(p.x + point.x * s.x, p.y + point.y * s.y, p.z + point.z * s.z);
		}
	}

	/// <summary>Centre anchors and pivot: anchoredPosition is the local x and y.</summary>
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		/// <summary>
		/// This prints lowercase rgba with values formatted by Host.Num, whereas Unity's
		/// Color.ToString gives RGBA with three decimals for each channel.
		/// </summary>
		public override string ToString() { return "rgba(" + Host.Num(r) + ", " + Host.Num(g) + ", " + Host.Num(b) + ", " + Host.Num(a) + ")"; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		/// <summary>Halves round to the even number, as in Unity.</summary>
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed) { random = new System.Random(seed); }

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		/// <summary>
		/// This is a fixed false here. Unity gives true in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Console.WriteLine("[log] " + message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}

	public enum KeyCode { Escape }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public static class Input
	{
		public static bool multiTouchEnabled = true;
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>Replaces the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingScene = name; }
		public static void LoadLevel(int index) { Host.pendingScene = index; }

		/// <summary>
		/// In this stub the address is only printed, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }

		/// <summary>Saves the preferences, as Unity does on quitting, and ends the host's run.</summary>
		public static void Quit()
		{
			Console.WriteLine("[quit]");
			PlayerPrefs.Save();
			Host.quit = true;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class TextAsset : Object { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>Gives a blank placeholder asset of that name and type, the same one each time.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.Name + ":" + path;
			Object asset;
			// A path with no asset still gets a new blank object here, while Unity's
			// Resources.Load gives null when nothing exists at that path.
			if (!loaded.TryGetValue(key, out asset)) {
				asset = (Object)Activator.CreateInstance(systemTypeInstance);
				asset.name = path;
				loaded[key] = asset;
			}
			return asset;
		}
	}

	public sealed class CanvasGroup : Component
	{
		public float alpha = 1;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1;
		public float pitch = 1;

		public void Play()
		{
			// Nothing is heard in this stub; playing only prints the object's name, the clip's
			// name and the loop and mute flags.
			Console.WriteLine("[sound] " + name + ": " + (clip == null ? "nothing" : clip.name)
				+ (loop ? " (loop)" : "") + (mute ? " (muted)" : ""));
		}

		public void Stop() { Console.WriteLine("[sound] " + name + ": stop"); }
	}

	/// <summary>
	/// Records and prints its triggers. The host gives it clips: one per trigger, or the entry clip
	/// that plays when it wakes; a clip's events call methods on this object's scripts.
	/// </summary>
	public sealed class Animator : Behaviour
	{
		public Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public AnimationClip entryClip;
		public readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			Console.WriteLine("[anim] " + Host.PathOf(gameObject) + ": " + name);
			AnimationClip clip;
			if (clips.TryGetValue(name, out clip)) Host.Play(this, clip);
		}
	}

	public sealed class AnimationClip : Object
	{
		public float length;
		public readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
			events.Sort((a, b) => a.time.CompareTo(b.time));
			// Here an event placed past the end stretches the clip to reach it. In Unity, adding
			// an event does not change a clip's length.
			if (evt.time > length) length = evt.time;
		}
	}

	/// <summary>Calls functionName, with parameter when it is set, time seconds into the clip.</summary>
	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
		public object parameter;
	}

	/// <summary>
	/// int and string values by key. Save writes them to the file that PLAYERPREFS_FILE names
	/// (PlayerPrefs.txt in the working folder by default); the next run reads it.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get { if (values == null) Load(); return values; }
		}

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }

		public static int GetInt(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : "";
		}

		public static void Save()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
				text.Append(Escape(kv.Key)).Append('\t').Append(kv.Value is int ? "i" : "s").Append('\t')
					.Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
			File.WriteAllText(FilePath, text.ToString());
		}

		/// <summary>Forgets the values in memory, so the next use reads the file again.</summary>
		internal static void Reload() { values = null; }

		static void Load()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath)) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string value = Unescape(parts[2]);
				values[Unescape(parts[0])] = parts[1] == "i" ? (object)int.Parse(value, CultureInfo.InvariantCulture) : value;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] == '\\' && i + 1 < s.Length) {
					char c = s[++i];
					b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
				} else b.Append(s[i]);
			}
			return b.ToString();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Host.sceneName }; }
	}
}
