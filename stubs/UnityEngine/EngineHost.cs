// Stand-in for the Unity engine (not the engine): the simulated frame loop and life cycle
// (internal class Engine), and EngineHost, the driver API the host uses. EngineHost is not a
// Unity API: it does the part of the engine's player loop that the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Engine keeps every live object, pending invoke and coroutine in static lists and replays
	/// Unity's life cycle by reflection. A scene builder runs inside LoadNow. Each Step then starts
	/// new scripts and sends FixedUpdate, Update and LateUpdate around the invokes and coroutines.
	/// EngineHost is what the host calls: it registers builders, presses keys and fires triggers,
	/// then calls Step to advance one frame of 1/60 s.
	/// </summary>
	public static class EngineHost
	{
		public static void RegisterScene(string name, Action build) { Engine.builders[name] = build; }

		public static void Step() { Engine.Step(); }

		/// <summary>
		/// A key pressed now reads as down through Input.GetKeyDown only during the next Step,
		/// which moves it into keysDown and clears it at its end.
		/// </summary>
		public static void PressKey(KeyCode key) { Engine.keysNext.Add(key); }

		public static void TriggerEnter(GameObject target, GameObject other) { Engine.Trigger(target, other, "OnTriggerEnter"); }
		public static void TriggerExit(GameObject target, GameObject other) { Engine.Trigger(target, other, "OnTriggerExit"); }

		public static IEnumerable<GameObject> Objects
		{
			get
			{
				foreach (GameObject go in Engine.objects.ToArray())
					if (!go.destroyed) yield return go;
			}
		}

		public static GameObject FindAny(string name)
		{
			GameObject inactive = null;
			foreach (GameObject go in Engine.objects)
			{
				if (go.destroyed || go.name != name) continue;
				if (go.activeInHierarchy) return go;
				if (inactive == null) inactive = go;
			}
			return inactive;
		}

		public static string SceneName { get { return Engine.sceneName; } }
	}

	internal static class Engine
	{
		internal const double FrameTime = 1.0 / 60.0;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string sceneName = "";
		internal static string pendingScene;
		internal static bool building;
		static List<GameObject> built;
		internal static int frame;
		internal static double time;
		internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		class Invocation { public MonoBehaviour mb; public string name; public double due; }
		static List<Invocation> invokes = new List<Invocation>();
		static List<Coroutine> coroutines = new List<Coroutine>();

		// ---------------------------------------------------------------- frame loop

		internal static void Step()
		{
			frame++;
			time = frame * FrameTime;
			keysDown = keysNext;
			keysNext = new HashSet<KeyCode>();

			if (pendingScene != null) LoadNow(pendingScene);

			foreach (GameObject go in objects.ToArray())
			{
				foreach (MonoBehaviour mb in Scripts(go))
				{
					if (go.destroyed || !go.activeInHierarchy) break;
					if (mb.destroyed || !mb.awakened || mb.started || !mb.enabled) continue;
					mb.started = true;
					CallMessage(mb, "Start");
				}
			}
			// FixedUpdate runs exactly once per Step here; Unity may run it zero or several times
			// per frame.
			Broadcast("FixedUpdate");
			RunInvokes();
			Broadcast("Update");
			RunCoroutines();
			Broadcast("LateUpdate");
			UpdateVisibility();
			keysDown = new HashSet<KeyCode>();
		}

		static void Broadcast(string message)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (MonoBehaviour mb in Scripts(go))
				{
					if (go.destroyed || !go.activeInHierarchy) break;
					if (mb.destroyed || !mb.started || !mb.enabled) continue;
					CallMessage(mb, message);
				}
			}
		}

		static void RunInvokes()
		{
			List<Invocation> due = new List<Invocation>();
			foreach (Invocation inv in invokes)
				if (inv.due <= time + 1e-6) due.Add(inv);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Invocation inv in due)
			{
				if (!invokes.Contains(inv)) continue;
				invokes.Remove(inv);
				if (inv.mb.destroyed) continue;
				CallMessage(inv.mb, inv.name);
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (frame < c.resumeFrame || time < c.resumeTime - 1e-6) continue;
				Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		/// <summary>
		/// An object counts as visible when its transform's position falls inside the main camera's
		/// viewport, not by renderer bounds as in Unity. Objects with no Renderer but with an
		/// OnBecameVisible or OnBecameInvisible method take part too.
		/// </summary>
		static void UpdateVisibility()
		{
			Camera cam = Camera.main;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed) continue;
				bool candidate = go.GetComponent<Renderer>() != null;
				if (!candidate)
					foreach (MonoBehaviour mb in Scripts(go))
						if (FindMethods(mb.GetType(), "OnBecameVisible").Length > 0 || FindMethods(mb.GetType(), "OnBecameInvisible").Length > 0)
							candidate = true;
				if (!candidate) continue;
				bool vis = false;
				if (cam != null && go.activeInHierarchy)
				{
					Vector3 v = cam.WorldToViewportPoint(go.transform.position);
					vis = v.z > 0 && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
				}
				if (vis == go.visible) continue;
				go.visible = vis;
				Call(go, vis ? "OnBecameVisible" : "OnBecameInvisible", null, false);
			}
		}

		// ---------------------------------------------------------------- scenes

		internal static void LoadNow(string name)
		{
			pendingScene = null;
			Action builder;
			if (!builders.TryGetValue(name, out builder))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded: no builder registered");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			sceneName = name;
			built = new List<GameObject>();
			building = true;
			try { builder(); }
			finally { building = false; }
			foreach (GameObject go in built.ToArray())
				if (!go.destroyed && go.activeInHierarchy) ActivateScripts(go);
			built = null;
			SceneManager.RaiseSceneLoaded(new Scene(name), LoadSceneMode.Single);
		}

		// ---------------------------------------------------------------- life cycle

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			if (building && built != null) built.Add(go);
		}

		internal static IEnumerable<MonoBehaviour> Scripts(GameObject go)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in go.components)
				if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			AddHierarchy(root, list);
			return list;
		}
		static void AddHierarchy(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.children.ToArray()) AddHierarchy(child.gameObject, list);
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || building || !c.gameObject.activeInHierarchy) return;
			ActivateScript(mb);
		}

		// Awake (once) then OnEnable for each script of the object, as at its activation.
		static void ActivateScripts(GameObject go)
		{
			foreach (MonoBehaviour mb in Scripts(go))
			{
				if (go.destroyed || !go.activeInHierarchy) break;
				ActivateScript(mb);
			}
		}

		static void ActivateScript(MonoBehaviour mb)
		{
			GameObject go = mb.gameObject;
			if (mb.destroyed) return;
			if (!mb.awakened)
			{
				mb.awakened = true;
				CallMessage(mb, "Awake");
			}
			if (go.destroyed || !go.activeInHierarchy || mb.destroyed) return;
			if (mb.enabled && !mb.onEnableDone)
			{
				mb.onEnableDone = true;
				CallMessage(mb, "OnEnable");
			}
		}

		internal static void Activated(GameObject go)
		{
			if (building) return;
			foreach (GameObject g in Hierarchy(go))
				if (!g.destroyed && g.activeInHierarchy) ActivateScripts(g);
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go))
			{
				foreach (MonoBehaviour mb in Scripts(g))
				{
					StopCoroutines(mb, null);
					if (mb.onEnableDone && !mb.destroyed)
					{
						mb.onEnableDone = false;
						CallMessage(mb, "OnDisable");
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || building || mb.destroyed || !mb.awakened || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled && !mb.onEnableDone)
			{
				mb.onEnableDone = true;
				CallMessage(mb, "OnEnable");
			}
			else if (!mb.enabled && mb.onEnableDone)
			{
				mb.onEnableDone = false;
				CallMessage(mb, "OnDisable");
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				foreach (GameObject g in Hierarchy(go))
				{
					foreach (MonoBehaviour mb in Scripts(g)) DestroyScript(mb);
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
					objects.Remove(g);
				}
				return;
			}
			Component comp = (Component)obj;
			if (comp is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + comp.name + "'.");
				return;
			}
			if (comp is MonoBehaviour) DestroyScript((MonoBehaviour)comp);
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		static void DestroyScript(MonoBehaviour mb)
		{
			if (mb.destroyed) return;
			StopCoroutines(mb, null);
			invokes.RemoveAll(i => ReferenceEquals(i.mb, mb));
			if (mb.onEnableDone)
			{
				mb.onEnableDone = false;
				CallMessage(mb, "OnDisable");
			}
			if (mb.awakened) CallMessage(mb, "OnDestroy");
			mb.destroyed = true;
		}

		// ---------------------------------------------------------------- messages

		static Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();

		// The methods of that name declared on the type or its bases (public or not), most derived first.
		internal static MethodInfo[] FindMethods(Type type, string name)
		{
			string key = type.AssemblyQualifiedName + "::" + name;
			MethodInfo[] found;
			if (methodCache.TryGetValue(key, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
			found = list.ToArray();
			methodCache[key] = found;
			return found;
		}

		// Calls the method on one script. Returns false when the script has no such method.
		internal static bool Invoke(MonoBehaviour mb, string name, object arg, bool hasArg, out object result)
		{
			result = null;
			MethodInfo[] methods = FindMethods(mb.GetType(), name);
			if (methods.Length == 0) return false;
			MethodInfo chosen = null;
			foreach (MethodInfo m in methods)
				if (m.GetParameters().Length == (hasArg ? 1 : 0)) { chosen = m; break; }
			if (chosen == null)
				foreach (MethodInfo m in methods)
					if (m.GetParameters().Length == 0) { chosen = m; break; }
			if (chosen == null)
			{
				Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": wrong number of parameters");
				return true;
			}
			object[] args = chosen.GetParameters().Length == 1 ? new object[] { arg } : new object[0];
			try { result = chosen.Invoke(mb, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			return true;
		}

		internal static void LogException(Exception e) { Console.Error.WriteLine(e.ToString()); }

		internal static object CallForResult(MonoBehaviour mb, string name, object arg, bool hasArg)
		{
			object result;
			Invoke(mb, name, arg, hasArg, out result);
			return result;
		}

		// An engine message to one script; a message written as a coroutine is started as one.
		internal static void CallMessage(MonoBehaviour mb, string name)
		{
			object result;
			if (Invoke(mb, name, null, false, out result) && result is IEnumerator)
				StartCoroutine(mb, (IEnumerator)result, name);
		}

		// The message to every script of the object; returns whether one had the method.
		internal static bool Call(GameObject go, string name, object arg, bool hasArg)
		{
			bool any = false;
			foreach (MonoBehaviour mb in Scripts(go))
			{
				if (mb.destroyed) continue;
				object result;
				if (Invoke(mb, name, arg, hasArg, out result))
				{
					any = true;
					if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result, name);
				}
			}
			return any;
		}

		internal static void SendMessage(GameObject go, string name, object arg, bool hasArg)
		{
			if (!Call(go, name, arg, hasArg))
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Trigger(GameObject target, GameObject other, string message)
		{
			// Missing colliders are added here, and no Rigidbody is needed, unlike Unity's
			// physics, which needs colliders and a Rigidbody before it sends trigger messages.
			Collider targetCollider = target.GetComponent<Collider>() ?? target.AddComponent<Collider>();
			Collider otherCollider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
			// A disabled collider, or one of an inactive object, meets nothing; disabled scripts get the message too.
			if (!targetCollider.enabled || !otherCollider.enabled || !target.activeInHierarchy || !other.activeInHierarchy) return;
			if (target.activeInHierarchy) Call(target, message, otherCollider, true);
			if (other.activeInHierarchy && !other.destroyed) Call(other, message, targetCollider, true);
		}

		// ---------------------------------------------------------------- Invoke

		internal static void AddInvoke(MonoBehaviour mb, string name, float delay)
		{
			invokes.Add(new Invocation { mb = mb, name = name, due = time + delay });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			invokes.RemoveAll(i => ReferenceEquals(i.mb, mb) && (name == null || i.name == name));
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (!mb.gameObject.activeInHierarchy || mb.destroyed)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = mb, methodName = methodName, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool moved;
			try { moved = c.routine.MoveNext(); }
			catch (Exception e)
			{
				LogException(e);
				c.done = true;
				return;
			}
			if (c.done) return;
			if (!moved) { c.done = true; return; }
			object y = c.routine.Current;
			c.resumeFrame = frame + 1;
			c.resumeTime = 0;
			if (y is WaitForSeconds) c.resumeTime = time + ((WaitForSeconds)y).seconds;
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (Coroutine c in coroutines)
			{
				if (!ReferenceEquals(c.owner, mb)) continue;
				if (name != null && c.methodName != name) continue;
				c.done = true;
			}
		}

		// ---------------------------------------------------------------- Instantiate

		internal static GameObject CopyHierarchy(GameObject src, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> sources = new List<Component>();
			GameObject root = CopyObject(src, null, map, sources);
			root.name = src.name + "(Clone)";
			// The clone's root is always made active, unlike Unity's Instantiate, which keeps the
			// source's active state.
			root.active = true;
			root.transform.localPos = position;
			root.transform.localRot = rotation;
			foreach (Component s in sources) CopyFields(s, (Component)map[s], map);
			if (root.activeInHierarchy) Activated(root);
			return root;
		}

		static GameObject CopyObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.active = src.active;
			map[src] = go;
			Transform t = go.transform, st = src.transform;
			map[st] = t;
			t.localPos = st.localPos;
			t.localRot = st.localRot;
			((RectTransform)t).sizeDelta = st is RectTransform ? ((RectTransform)st).sizeDelta : Vector2.zero;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
				sources.Add(c);
			}
			foreach (Transform child in st.children.ToArray()) CopyObject(child.gameObject, t, map, sources);
			return go;
		}

		/// <summary>
		/// Every non-readonly instance field is copied, including private and unserialized ones,
		/// and lists or arrays are shared, not duplicated. Unity copies only serialized fields and
		/// gives the clone its own copies of them.
		/// </summary>
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			return value;
		}
	}
}
