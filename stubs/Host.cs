// Plain stand-in of the Unity engine's loop (it is not Unity): the scenes that the host registers,
// Awake, OnEnable, Start and Update found by name as Unity does, coroutines, animation clips,
// Instantiate, Destroy at the end of the frame, and the pointer and key input that the host sends.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static object pendingScene;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static string sceneName;
		static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<ClipPlay> plays = new List<ClipPlay>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static bool loading;
		static double time;
		static int frame;

		/// <summary>Set by Application.Quit: the host's run ends.</summary>
		public static bool quit;

		sealed class ClipPlay
		{
			public Animator animator;
			public AnimationClip clip;
			public float time;
			public int next;
			public int startFrame;
		}

		/// <summary>Registers a scene under the next build index; build makes its objects.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>Starts the host's run with that scene (a name or a build index).</summary>
		public static void Start(object scene)
		{
			LoadScene(scene);
			FlushDestroy();
		}

		/// <summary>Marks an object as a prefab: kept out of every scene, it never wakes.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			roots.Remove(go);
			return go;
		}

		/// <summary>Forgets every object, scene, coroutine, tween, key and saved value in memory.</summary>
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray()) DestroyNow(go);
			pendingDestroy.Clear();
			coroutines.Clear();
			plays.Clear();
			scenes.Clear();
			keysPressed.Clear();
			keysDown.Clear();
			pendingScene = null;
			sceneName = null;
			quit = false;
			LeanTween.reset();
			PlayerPrefs.Reload();
			Social.Active = null;
			GooglePlayGames.PlayGamesPlatform.reset();
			Advertisements.Advertisement.reset();
		}

		public static void Press(KeyCode key) { keysPressed.Add(key); }

		/// <summary>Runs frames of 1/60 s for that many seconds.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds * 60);
			for (int i = 0; i < frames && !quit; i++) Frame(1f / 60);
		}

		/// <summary>One frame: Start, Update, coroutines, animation clips, tweens, then the end of the frame.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			frame++;
			keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode>();
			foreach (Behaviour b in Behaviours())
				if (b is MonoBehaviour && b.enabledState && !b.started && !b.destroyed) {
					b.started = true;
					Call(b, "Start", null, false);
				}
			// Only Start and Update are called in a frame. Unity also calls FixedUpdate and
			// LateUpdate on scripts that define them.
			foreach (Behaviour b in Behaviours())
				if (b is MonoBehaviour && b.enabledState && b.started && !b.destroyed) Call(b, "Update", null, false);
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.stopped || c.startFrame == frame || time < c.resumeTime) continue;
				if (c.owner.destroyed || !c.owner.enabledState) { Stop(c); continue; }
				Step(c);
			}
			foreach (ClipPlay p in plays.ToArray()) Advance(p, deltaTime);
			LeanTween.update(deltaTime);
			FlushDestroy();
			if (pendingScene != null) {
				object scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
				FlushDestroy();
			}
			keysDown = new HashSet<KeyCode>();
		}

		public static void PointerDown(GameObject go) { Pointer(go, EventTriggerType.PointerDown); }
		public static void PointerUp(GameObject go) { Pointer(go, EventTriggerType.PointerUp); }

		/// <summary>A click: the object's Button runs its OnClick unless it is off or not interactable.</summary>
		public static void Click(GameObject go)
		{
			Button button = go.GetComponent<Button>();
			if (button != null && button.interactable && go.activeInHierarchy) Guard(button.onClick.Invoke);
		}

		static void Pointer(GameObject go, EventTriggerType type)
		{
			EventTrigger trigger = go.GetComponent<EventTrigger>();
			if (trigger == null || trigger.delegates == null) return;
			foreach (EventTrigger.Entry entry in trigger.delegates.ToArray())
				if (entry.eventID == type) Guard(() => entry.callback.Invoke(new BaseEventData()));
		}

		/// <summary>The scene's active objects, depth first, in scene order.</summary>
		public static List<GameObject> ActiveObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) Collect(root, list);
			return list;
		}

		static void Collect(GameObject go, List<GameObject> list)
		{
			if (go.destroyed || !go.active) return;
			list.Add(go);
			foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, list);
		}

		public static string PathOf(GameObject go)
		{
			Transform p = go.transform.parent;
			return p == null ? go.name : PathOf(p.gameObject) + "/" + go.name;
		}

		internal static string Num(float f) { return Math.Round(f, 2).ToString(CultureInfo.InvariantCulture); }

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in ActiveObjects())
				foreach (Component c in go.components)
					if (c is Behaviour) list.Add((Behaviour)c);
			return list;
		}

		static void LoadScene(object scene)
		{
			int index = scene is int ? (int)scene : scenes.FindIndex(s => s.Key == (string)scene);
			if (index < 0 || index >= scenes.Count) {
				Debug.LogError("Scene '" + scene + "' couldn't be loaded: it is not registered");
				return;
			}
			foreach (GameObject go in roots.ToArray())
				if (!go.keep) DestroyNow(go);
			sceneName = scenes[index].Key;
			Console.WriteLine("[scene] " + sceneName);
			loading = true;
			try { scenes[index].Value(); }
			finally { loading = false; }
			foreach (GameObject go in roots.ToArray()) Refresh(go);
		}

		/// <summary>
		/// Brings the scripts of go and its children in line with whether they are active: Awake the
		/// first time, OnEnable each time they become active; deactivation stops their coroutines.
		/// </summary>
		internal static void Refresh(GameObject go)
		{
			if (go.destroyed) return;
			bool live = !loading && !go.isPrefab;
			foreach (Component c in go.components.ToArray()) {
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed) continue;
				if (live && go.activeInHierarchy) {
					if (!b.awoken) {
						b.awoken = true;
						if (b is MonoBehaviour) Call(b, "Awake", null, false);
						else if (b is Animator && ((Animator)b).entryClip != null) Play((Animator)b, ((Animator)b).entryClip);
					}
					if (!b.enabledState && go.activeInHierarchy && !b.destroyed) {
						b.enabledState = true;
						if (b is MonoBehaviour) Call(b, "OnEnable", null, false);
					}
				} else if (b.enabledState) {
					// Deactivation clears the enabled flag and stops the script's coroutines
					// without calling OnDisable, which Unity calls when an active script becomes
					// inactive.
					b.enabledState = false;
					StopCoroutines(b as MonoBehaviour, null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		static void FlushDestroy()
		{
			while (pendingDestroy.Count > 0) {
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components) Gone(c);
				Transform t = go.transform;
				if (t.parentTransform != null) t.parentTransform.children.Remove(t);
				roots.Remove(go);
			} else if (component != null) {
				Gone(component);
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		static void Gone(Component c)
		{
			// Destroying a script calls neither OnDisable nor OnDestroy, unlike Unity, which calls
			// both.
			c.destroyed = true;
			Behaviour b = c as Behaviour;
			if (b != null) {
				b.enabledState = false;
				StopCoroutines(b as MonoBehaviour, null);
			}
		}

		// ---- scripts' methods, found by name on the most derived class ----

		internal static bool Call(Component target, string name, object arg, bool hasArg)
		{
			object result;
			return Call(target, name, arg, hasArg, out result);
		}

		internal static bool Call(Component target, string name, object arg, bool hasArg, out object result)
		{
			result = null;
			MethodInfo method = null;
			foreach (MethodInfo m in Methods(target.GetType(), name)) {
				int n = m.GetParameters().Length;
				if (method == null || (n == 1) == hasArg) method = m;
			}
			if (method == null) return false;
			object[] args = null;
			if (method.GetParameters().Length == 1) {
				Type type = method.GetParameters()[0].ParameterType;
				object value = arg;
				if (value == null) value = type.IsValueType ? Activator.CreateInstance(type) : null;
				else if (!type.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
				args = new object[] { value };
			}
			try {
				result = method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
			}
			return true;
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo[] found;
			if (methods.TryGetValue(key, out found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				List<MethodInfo> level = new List<MethodInfo>();
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) level.Add(m);
				if (level.Count > 0) { found = level.ToArray(); break; }
			}
			methods[key] = found;
			return found;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			return null;
		}

		internal static void Guard(Action action)
		{
			try { action(); } catch (Exception e) { LogException(e); }
		}

		static void LogException(Exception e)
		{
			Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>Unity's serialized defaults: null public strings become "", null public arrays empty.</summary>
		internal static void SerializedDefaults(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.IsInitOnly || f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, System.Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, name = name, routine = routine, startFrame = frame };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			if ((object)owner == null) return;
			foreach (Coroutine c in coroutines.ToArray())
				if (ReferenceEquals(c.owner, owner) && (name == null || c.name == name)) Stop(c);
		}

		static void Stop(Coroutine c)
		{
			c.stopped = true;
			coroutines.Remove(c);
		}

		static void Step(Coroutine c)
		{
			bool more = false;
			try { more = c.routine.MoveNext(); } catch (Exception e) { LogException(e); }
			if (!more) { Stop(c); return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			// Only WaitForSeconds delays a coroutine. Any other yielded value resumes it on the
			// next frame, including WaitForEndOfFrame, a nested IEnumerator or a Coroutine. Unity
			// instead waits for the end of the frame or for the nested routine to finish.
			c.resumeTime = wait == null ? 0 : time + wait.seconds - 1e-6;
		}

		// ---- animation clips ----

		internal static void Play(Animator animator, AnimationClip clip)
		{
			plays.RemoveAll(p => ReferenceEquals(p.animator, animator));
			plays.Add(new ClipPlay { animator = animator, clip = clip, startFrame = frame });
		}

		static void Advance(ClipPlay p, float deltaTime)
		{
			if (!plays.Contains(p) || p.startFrame == frame) return;
			if (p.animator.destroyed || !p.animator.enabledState) { plays.Remove(p); return; }
			p.time += deltaTime;
			while (p.next < p.clip.events.Count && p.clip.events[p.next].time <= p.time + 1e-6) {
				AnimationEvent e = p.clip.events[p.next++];
				p.animator.gameObject.SendMessage(e.functionName, e.parameter, SendMessageOptions.RequireReceiver);
				if (!plays.Contains(p) || p.animator.destroyed) return;
			}
			if (p.next >= p.clip.events.Count && p.time >= p.clip.length) plays.Remove(p);
		}

		// ---- Instantiate: a copy of the tree, with references inside it pointing at the copies ----

		internal static GameObject Instantiate(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy;
			try {
				copy = CopyTree(original, null, map);
				copy.name = original.name + "(Clone)";
				foreach (KeyValuePair<object, object> pair in map)
					if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			} finally { loading = wasLoading; }
			Refresh(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.active = original.active;
			copy.tag = original.tag;
			map[original] = copy;
			if (original.transform is RectTransform) copy.AddComponent<RectTransform>();
			map[original.transform] = copy.transform;
			if (parent != null) copy.transform.SetParent(parent, false);
			foreach (Component c in original.components) {
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType());
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			// Only public instance fields are copied. Private fields marked SerializeField keep
			// the clone's own initial values, whereas Unity's Instantiate copies them.
			foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				f.SetValue(to, CopyValue(f.GetValue(from), map));
			}
		}

		static object CopyValue(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value == null) return null;
			if (value is Object) return map.TryGetValue(value, out mapped) ? mapped : value;
			if (value is Events.UnityEvent) return ((Events.UnityEvent)value).copyPersistent(map);
			if (value is System.Array) {
				System.Array array = (System.Array)((System.Array)value).Clone();
				for (int i = 0; i < array.Length; i++) array.SetValue(CopyValue(array.GetValue(i), map), i);
				return array;
			}
			if (value is IList && value.GetType().IsGenericType) {
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) list.Add(CopyValue(item, map));
				return list;
			}
			// Any other reference, such as an instance of a serializable class or a Dictionary, is
			// shared between the original and the copy. Unity gives the clone its own copy of a
			// serializable class and does not copy a Dictionary at all.
			return value;
		}

		internal static Delegate Remap(Delegate d, Dictionary<object, object> map)
		{
			object target;
			if (d.Target == null || !map.TryGetValue(d.Target, out target)) return d;
			return Delegate.CreateDelegate(d.GetType(), target, d.Method);
		}
	}
}
