// Plain stand-in of Unity's UI, events and event system (it is not Unity): the images, texts,
// buttons, sliders, scroll rects, UnityEvents and EventTrigger entries that the game's scripts use.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public enum UnityEventCallState { Off, EditorAndRuntime, RuntimeOnly }

	/// <summary>
	/// Persistent listeners (those a scene sets, each with its call state) run first, then those
	/// added at run time.
	/// </summary>
	public class UnityEvent
	{
		readonly List<UnityAction> persistent = new List<UnityAction>();
		readonly List<UnityEventCallState> states = new List<UnityEventCallState>();
		readonly List<UnityAction> listeners = new List<UnityAction>();

		/// <summary>The host's part: a listener as a scene's OnClick sets it.</summary>
		public void AddPersistentListener(UnityAction call)
		{
			persistent.Add(call);
			states.Add(UnityEventCallState.RuntimeOnly);
		}

		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveListener(UnityAction call) { listeners.RemoveAll(l => l.Equals(call)); }
		public int GetPersistentEventCount() { return persistent.Count; }
		public void SetPersistentListenerState(int index, UnityEventCallState state) { states[index] = state; }

		public void Invoke()
		{
			for (int i = 0; i < persistent.Count; i++)
				if (states[i] != UnityEventCallState.Off) persistent[i]();
			foreach (UnityAction call in listeners.ToArray()) call();
		}

		internal UnityEvent copyPersistent(Dictionary<object, object> map)
		{
			UnityEvent copy = (UnityEvent)System.Activator.CreateInstance(GetType());
			for (int i = 0; i < persistent.Count; i++) {
				copy.persistent.Add((UnityAction)Host.Remap(persistent[i], map));
				copy.states.Add(states[i]);
			}
			return copy;
		}
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }

	public enum EventTriggerType { PointerDown, PointerUp }

	/// <summary>The host sends PointerDown and PointerUp to the matching entries.</summary>
	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> delegates = new List<Entry>();

		public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public struct SpriteState
	{
		public Sprite pressedSprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public SpriteState spriteState;

		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Slider : Selectable
	{
		public float normalizedValue;
	}

	public class ScrollRect : Behaviour
	{
		public bool horizontal = true;
		public bool vertical = true;
	}
}
