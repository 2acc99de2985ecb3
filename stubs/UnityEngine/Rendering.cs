// Stand-in for the Unity engine (not the engine): rendering, sound, animation and assets. Nothing is
// drawn or heard: these components record what they were asked (Animator.CurrentState, isPlaying...).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// Stand-in only: the state last asked for by Play or CrossFade (the host's `show` prints it).
		public string CurrentState { get; private set; }
		public float speed = 1f;

		public void Play(string stateName) { CurrentState = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { CurrentState = stateName; }
		public void CrossFade(string stateName, float normalizedTransitionDuration) { CurrentState = stateName; }
		public void SetBool(string name, bool value) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void Play() { }
		public void Stop() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }

		public MainModule main { get { return new MainModule(); } }
		public EmissionModule emission { get { return new EmissionModule(); } }

		// As in the engine, the modules are structs; what their setters are given is not kept.
		public struct MainModule
		{
			public MinMaxCurve startRotationY { set { } }
		}

		public struct EmissionModule
		{
			public bool enabled { set { } }
		}

		public struct MinMaxCurve
		{
			public float constant;
			public MinMaxCurve(float constant) { this.constant = constant; }
			public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					if (go.destroyed || go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		// A plain perspective from the camera's transform: x and y in [0,1] on screen, z the depth.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float halfHeight = local.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			if (local.z == 0f) return new Vector3(0.5f, 0.5f, 0f);
			return new Vector3(0.5f + local.x / (2f * halfWidth), 0.5f + local.y / (2f * halfHeight), local.z);
		}
	}

	public class Renderer : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		Material shared, instance;

		// As in the engine, material gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (instance == null)
				{
					instance = shared != null ? new Material(shared) : new Material((Shader)null);
					instance.name = (shared != null ? shared.name : "Default-Material") + " (Instance)";
					shared = instance;
				}
				return instance;
			}
			set { shared = value; instance = value; }
		}
	}

	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class MeshFilter : Component { }

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Material(Shader shader) { }
		public Material(Material source) { }

		public void SetTextureOffset(string name, Vector2 value) { }
	}

	public class Sprite : Object { }

	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// Art is missing: a blank placeholder asset of that name (the same one for each ask).
		public static T Load<T>(string path) where T : Object
		{
			string key = typeof(T).Name + ":" + path;
			Object o;
			if (!loaded.TryGetValue(key, out o))
			{
				o = typeof(T).GetConstructor(Type.EmptyTypes) != null ? (Object)Activator.CreateInstance(typeof(T)) : null;
				if (!ReferenceEquals(o, null)) o.name = path;
				loaded[key] = o;
			}
			return (T)o;
		}
	}

	public class TextAsset : Object
	{
		string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
	}

	// Reads a local file (a path or a file:// URL) at once; the coroutine yielding it resumes next frame.
	public class WWW
	{
		public string text = "";
		public string error;

		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
			if (url.Contains("://") && !url.StartsWith("file://"))
			{
				error = "No network here: " + url;
				return;
			}
			try { text = File.ReadAllText(path); }
			catch (Exception e) { error = e.Message; }
		}
	}
}
