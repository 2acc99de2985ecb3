using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers for the scene builders: each makes a named GameObject under a parent (none: a
/// root) with the component a scene part needs. Objects are active; call SetActive(false) on the
/// ones the scene has inactive.
/// </summary>
public static class Kit
{
	/// <summary>A plain GameObject named name under parent (null: a root object).</summary>
	public static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>A GameObject with a component T; returns the component.</summary>
	public static T Add<T>(string name, GameObject parent) where T : Component
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>A GameObject with a Text showing text.</summary>
	public static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Make(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>A GameObject with an Image (no sprite, white).</summary>
	public static Image Image(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Image>();
	}

	/// <summary>A GameObject with an Image and a Button whose onClick runs the given actions, as the inspector's OnClick list does.</summary>
	public static Button Button(string name, GameObject parent, params Action[] onClick)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		foreach (Action a in onClick)
		{
			Action call = a;
			b.onClick.AddListener(() => call());
		}
		return b;
	}

	/// <summary>A GameObject with a Slider (0..max, value 0).</summary>
	public static Slider Slider(string name, GameObject parent, float max)
	{
		Slider s = Make(name, parent).AddComponent<Slider>();
		s.maxValue = max;
		return s;
	}

	/// <summary>A GameObject with an Animator.</summary>
	public static Animator Animated(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Animator>();
	}

	/// <summary>A plain GameObject, made inactive (its part of the scene starts hidden).</summary>
	public static GameObject Hidden(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		go.SetActive(false);
		return go;
	}

	/// <summary>An RGBA colour from 0..255 components.</summary>
	public static Color Rgb(int r, int g, int b, int a = 255)
	{
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}
}
