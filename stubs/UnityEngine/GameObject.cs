// Stand-in for the Unity engine (not the engine): GameObject, a named node holding components.
// Every GameObject's transform is a RectTransform (which is a Transform), so UI callers and 3D
// callers both find what they ask for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A GameObject holds its components in a list and registers with Engine when built. It reports
	/// activation changes and new components to Engine so that the script life cycle runs.
	/// </summary>
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keepOnLoad;
		internal bool visible;
		Transform myTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			myTransform = new RectTransform();
			myTransform.gameObject = this;
			components.Add(myTransform);
			Engine.Register(this);
		}

		public Transform transform { get { return myTransform; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = myTransform; t != null; t = t.parent)
					if (!t.gameObject.active) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool wasActive = activeInHierarchy;
			active = value;
			bool nowActive = activeInHierarchy;
			if (wasActive && !nowActive) Engine.Deactivated(this);
			else if (!wasActive && nowActive) Engine.Activated(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T) list.Add((T)(object)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return default(T);
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in myTransform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>(includeInactive);
				if (found != null) return found;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			CollectInChildren(list);
			return list.ToArray();
		}
		void CollectInChildren<T>(List<T> list)
		{
			if (!activeInHierarchy) return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in myTransform.children)
				child.gameObject.CollectInChildren(list);
		}

		public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value, true); }
		public void BroadcastMessage(string methodName) { Broadcast(methodName, null, false); }
		void Broadcast(string methodName, object value, bool hasArg)
		{
			// Every active object of the hierarchy; one missing receiver overall is the error.
			bool any = false;
			foreach (GameObject go in Engine.Hierarchy(this))
				if (go.activeInHierarchy && Engine.Call(go, methodName, value, hasArg)) any = true;
			if (!any) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// The name must match exactly; unlike Unity, a path with '/' is not followed through
		/// parents.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}
}
