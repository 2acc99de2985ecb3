// Stand-in for the Unity engine (not the engine): the UI components (UnityEngine.UI) and
// UnityEvent/UnityAction (UnityEngine.Events). Nothing is drawn: the components hold what they show.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public abstract class UnityEventBase { }

	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> persistent = new List<UnityAction>();
		List<UnityAction> listeners = new List<UnityAction>();
		// Stand-in only: a listener wired in the inspector (the host's part); RemoveAllListeners keeps it.
		public void AddPersistentListener(UnityAction call) { persistent.Add(call); }
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke() { foreach (UnityAction a in persistent.Concat(listeners).ToArray()) a(); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		List<UnityAction<T0>> persistent = new List<UnityAction<T0>>();
		List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		// Stand-in only: a listener wired in the inspector (the host's part); RemoveAllListeners keeps it.
		public void AddPersistentListener(UnityAction<T0> call) { persistent.Add(call); }
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void RemoveAllListeners() { listeners.Clear(); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in persistent.Concat(listeners).ToArray()) a(arg0); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Slider : Selectable
	{
		float max = 1f, current;

		// As in the engine, the value stays within [minValue, maxValue] (minValue 0 here).
		public float value { get { return current; } set { current = Mathf.Clamp(value, 0f, max); } }
		public float maxValue { get { return max; } set { max = value; current = Mathf.Clamp(current, 0f, max); } }
	}
}
