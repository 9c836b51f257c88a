using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small helpers for the scene builders: UI objects with a RectTransform, blank placeholder assets
/// named after what they stand for, buttons with a scene's OnClick, and animation clips.
/// </summary>
public static class Build
{
	public static GameObject Obj(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	public static GameObject Hidden(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	public static Sprite Spr(string name) { return (Sprite)Resources.Load(name, typeof(Sprite)); }

	public static GameObject Img(string name, GameObject parent, string sprite)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Image>().sprite = Spr(sprite);
		return go;
	}

	public static GameObject Txt(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Text>();
		return go;
	}

	public static GameObject Btn(string name, GameObject parent, string sprite)
	{
		GameObject go = Img(name, parent, sprite);
		go.AddComponent<Button>();
		return go;
	}

	/// <summary>A button whose OnClick calls the script's onBtn, as a scene's OnClick does.</summary>
	public static T Btn<T>(string name, GameObject parent, string sprite) where T : Component
	{
		GameObject go = Btn(name, parent, sprite);
		T script = go.AddComponent<T>();
		OnClick(go, (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), script, "onBtn"));
		return script;
	}

	public static void OnClick(GameObject button, UnityAction call)
	{
		button.GetComponent<Button>().onClick.AddPersistentListener(call);
	}

	public static Slider Bar(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<Slider>();
	}

	/// <summary>A clip of (time, function, argument) events.</summary>
	public static AnimationClip Clip(string name, params object[] events)
	{
		AnimationClip clip = new AnimationClip { name = name };
		for (int i = 0; i + 2 < events.Length; i += 3)
			clip.AddEvent(new AnimationEvent { time = (float)events[i], functionName = (string)events[i + 1], parameter = events[i + 2] });
		return clip;
	}

	public static Animator Anim(GameObject go, string trigger, AnimationClip clip)
	{
		Animator animator = go.GetComponent<Animator>() ?? go.AddComponent<Animator>();
		if (clip != null) animator.clips[trigger] = clip;
		return animator;
	}

	public static T[] Each<T>(int count, System.Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++) items[i] = make(i);
		return items;
	}
}
