/*
 * Runs the game without a player by turning text lines into input. Init registers, once, a builder
 * with EngineHost for the menu and for each level. Command strips a line, sends Console.Error into
 * a buffer and hands the words to Run. Run's verb finds objects by name and then clicks buttons,
 * raises triggers, fires joystick, touch pad or key input, or calls a script method through
 * reflection, and it advances frames with Frame. The held joystick state in moving and moveVector
 * is shared by the move and stop verbs and by Frame. Every later frame, including each one of a
 * wait, keeps sending onMove until stop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host: registers the scene builders and runs the player's commands.
/// Every frame the host makes goes through Frame(), which first raises the joystick's onMove while
/// a move is held, as a thumb kept on the joystick does.
/// </summary>
public static class Host
{
	/// <summary>
	/// Set by the first Init. Command calls Init every time, so the scenes are registered only once
	/// however many commands run.
	/// </summary>
	static bool initialized;
	/// <summary>
	/// Set by move and cleared by stop. Frame reads it together with moveVector on every step.
	/// </summary>
	static bool moving;
	static Vector2 moveVector;

	/// <summary>
	/// Also appended to every unknown-verb error and every missing-argument error, so a wrong line
	/// shows the full syntax.
	/// </summary>
	public const string Commands =
		"load <scene> | wait <seconds> | call <object> <Script>.<Method> [args] | tap <object> | " +
		"enter <object> [other] | exit <object> [other] | move <x> <y> | stop | touch | untouch | " +
		"key <KeyCode> | show <object> | pref <key>";

	/// <summary>Registers the builders of "menu" and "level_1".."level_16" (once).</summary>
	public static void Init()
	{
		if (initialized)
			return;
		initialized = true;
		// Each scene's builder first builds the Persistent objects and then the scene's own
		// objects.
		EngineHost.RegisterScene("menu", () => { Persistent.Build(); MenuScene.Build(); });
		for (int i = 1; i <= Persistent.LevelCount; i++)
		{
			// A fresh local for each pass, so each lambda captures its own number. Capturing the
			// loop variable i would give every builder the value i has after the loop, which is
			// Persistent.LevelCount + 1.
			int level = i;
			EngineHost.RegisterScene("level_" + level, () => { Persistent.Build(); LevelScene.Build(level); });
		}
	}

	/// <summary>
	/// Runs one command line. Writes "> line" then the command's output (what show and pref read,
	/// errors, and every log line the game wrote meanwhile) to Console.Out, and returns that output
	/// (without the echo). A blank line or a "#" comment does nothing and returns "".
	/// </summary>
	public static string Command(string line)
	{
		Init();
		if (line == null)
			return string.Empty;
		// Everything from the first '#' on is dropped, so "tap Play # start" runs "tap Play", and
		// a line holding only a comment ends up empty.
		int hash = line.IndexOf('#');
		string text = (hash >= 0 ? line.Substring(0, hash) : line).Trim();
		if (text.Length == 0)
			return string.Empty;

		// The echo goes only to Console.Out and is not part of the returned string.
		Console.Out.WriteLine("> " + text);
		StringBuilder output = new StringBuilder();
		// Console.Error is caught in logs for the length of the command and is put back in finally
		// even when Run throws. Anything written to it meanwhile then comes first in the result.
		TextWriter oldError = Console.Error;
		StringWriter logs = new StringWriter();
		Console.SetError(logs);
		// The scene name before the command. A tap or call that changes scene then reports "scene
		// <name>". load is left out because it prints that line itself.
		string scene = EngineHost.SceneName;
		try
		{
			Run(text, output);
			if (EngineHost.SceneName != scene && !text.StartsWith("load", StringComparison.OrdinalIgnoreCase))
				output.AppendLine("scene " + EngineHost.SceneName);
		}
		catch (Exception e)
		{
			// An exception thrown inside a method run by call reaches here wrapped in
			// TargetInvocationException, so it is unwrapped to report the script's own exception
			// type and message.
			Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
			output.AppendLine("error: " + inner.GetType().Name + ": " + inner.Message);
			string trace = inner.StackTrace ?? string.Empty;
			// Only the first stack line is kept, which names the method that threw.
			int nl = trace.IndexOf('\n');
			output.AppendLine(nl >= 0 ? trace.Substring(0, nl).TrimEnd() : trace);
		}
		finally
		{
			Console.SetError(oldError);
		}
		// Captured log text comes before the command's own output, in the order it was written
		// during the command.
		string result = logs.ToString() + output.ToString();
		Console.Out.Write(result);
		Console.Out.Flush();
		return result;
	}

	/// <summary>One frame, with the held joystick move raised first.</summary>
	public static void Frame()
	{
		if (moving)
		{
			// Looked up on every frame, so after a scene change the new scene's joystick is used.
			// With no joystick the frame still steps.
			ETCJoystick joystick = FindComponent<ETCJoystick>();
			if (joystick != null)
				joystick.onMove.Invoke(moveVector);
		}
		EngineHost.Step();
	}

	static void Frames(float seconds)
	{
		// 60 frames per second of game time. "wait 0.5" runs 30 frames, and "wait 0" or a negative
		// wait still runs one frame. Math.Round rounds halves to even, so 0.025 s (1.5 frames)
		// runs 2 frames.
		int n = Math.Max(1, (int)Math.Round(seconds * 60.0));
		for (int i = 0; i < n; i++)
			Frame();
	}

	static void Run(string text, StringBuilder output)
	{
		// A name with a space is written in double quotes: show "Camera 3D".
		string[] words = System.Text.RegularExpressions.Regex.Matches(text, "\"([^\"]*)\"|\\S+")
			.Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		// text is non-blank here, so there is at least one word. Verbs are case-insensitive.
		string verb = words[0].ToLowerInvariant();
		switch (verb)
		{
			case "load":
			{
				Need(words, 2);
				int index;
				// A number loads by build index and anything else loads by scene name, so "load 2"
				// and "load level_2" are different requests.
				if (int.TryParse(words[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
					SceneManager.LoadScene(index);
				else
					SceneManager.LoadScene(words[1]);
				// One frame runs before the scene name is read and reported.
				Frame();
				output.AppendLine("scene " + EngineHost.SceneName);
				break;
			}
			case "wait":
				Need(words, 2);
				Frames(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "call":
				Call(words, output);
				break;
			case "tap":
			{
				Need(words, 2);
				GameObject go = FindObject(words[1], output);
				if (go == null) break;
				// On the map a shown lock lies over its level's launch button and takes the tap.
				GameObject cover = go.name.StartsWith("Launch_") ? EngineHost.FindAny("Lock_" + go.name.Substring(7)) : null;
				if (cover != null && cover.activeInHierarchy) go = cover;
				// The checks come in a fixed order: missing Button, then inactive object, then
				// non-interactable. Each one writes an error and skips the click without throwing.
				Button button = go.GetComponent<Button>();
				if (button == null) { output.AppendLine("error: " + go.name + " has no Button"); break; }
				if (!go.activeInHierarchy) { output.AppendLine("error: " + go.name + " is not active"); break; }
				if (!button.interactable) { output.AppendLine("error: " + go.name + " is not interactable"); break; }
				button.onClick.Invoke();
				Frame();
				break;
			}
			case "enter":
			case "exit":
			{
				Need(words, 2);
				GameObject target = FindObject(words[1], output);
				// The second object defaults to "Voulpy", the player object that LevelScene
				// builds. It is not looked up when the target is missing, so only one error is
				// written.
				GameObject other = target == null ? null : FindObject(words.Length > 2 ? words[2] : "Voulpy", output);
				if (target == null || other == null) break;
				if (verb == "enter") EngineHost.TriggerEnter(target, other);
				else EngineHost.TriggerExit(target, other);
				Frame();
				break;
			}
			case "move":
			{
				Need(words, 3);
				// The joystick is checked before the vector is stored, so a failed move leaves any
				// earlier held move as it was.
				ETCJoystick joystick = FindComponent<ETCJoystick>();
				if (joystick == null) { output.AppendLine("error: no joystick in this scene"); break; }
				moveVector = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				moving = true;
				Frame();
				break;
			}
			case "stop":
			{
				// Cleared before the joystick lookup, so stop always ends a held move, even in a
				// scene without a joystick.
				moving = false;
				ETCJoystick joystick = FindComponent<ETCJoystick>();
				if (joystick == null) { output.AppendLine("error: no joystick in this scene"); break; }
				joystick.onMoveEnd.Invoke();
				Frame();
				break;
			}
			case "touch":
			case "untouch":
			{
				ETCTouchPad pad = FindComponent<ETCTouchPad>();
				if (pad == null) { output.AppendLine("error: no touch pad in this scene"); break; }
				if (verb == "touch") pad.onTouchStart.Invoke();
				else pad.onTouchUp.Invoke();
				Frame();
				break;
			}
			case "key":
				Need(words, 2);
				// The KeyCode name is matched case-insensitively. An unknown name makes Enum.Parse
				// throw, and Command reports that as an error.
				EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				Frame();
				break;
			case "show":
			{
				Need(words, 2);
				GameObject go = FindObject(words[1], output);
				if (go != null) Show(go, 0, output);
				break;
			}
			case "pref":
				Need(words, 2);
				output.AppendLine(words[1] + " = " + Pref(words[1]));
				break;
			default:
				output.AppendLine("error: unknown command '" + words[0] + "' (" + Commands + ")");
				break;
		}
	}

	static void Need(string[] words, int count)
	{
		// count includes the verb, so Need(words, 3) asks for two arguments. The exception is
		// reported by Command's catch.
		if (words.Length < count)
			throw new ArgumentException("'" + words[0] + "' needs " + (count - 1) + " argument(s): " + Commands);
	}

	static GameObject FindObject(string name, StringBuilder output)
	{
		// A missing object is written to output and null is returned. Callers then stop the
		// command without throwing.
		GameObject go = EngineHost.FindAny(name);
		if (go == null)
			output.AppendLine("error: no object named '" + name + "'");
		return go;
	}

	// The first live component of type T, on an active object first.
	static T FindComponent<T>() where T : Component
	{
		// An active owner returns at once. Otherwise the first inactive match, in
		// EngineHost.Objects order, is kept as a fallback. Null means no object has a T.
		T inactive = null;
		foreach (GameObject go in EngineHost.Objects)
		{
			T c = go.GetComponent<T>();
			if (c == null) continue;
			if (go.activeInHierarchy) return c;
			if (inactive == null) inactive = c;
		}
		return inactive;
	}

	// ------------------------------------------------------------------ call

	static void Call(string[] words, StringBuilder output)
	{
		Need(words, 3);
		GameObject go = FindObject(words[1], output);
		if (go == null) return;
		// "PlayerController.Jump" splits into script "PlayerController" and method "Jump". A
		// missing dot, or one in first place, is rejected. A trailing dot leaves an empty method
		// name, which matches no method.
		int dot = words[2].LastIndexOf('.');
		if (dot <= 0) throw new ArgumentException("call needs <Script>.<Method>, got '" + words[2] + "'");
		string scriptName = words[2].Substring(0, dot);
		string methodName = words[2].Substring(dot + 1);
		Component script = null;
		// The script is matched by its short type name without namespace. The first component with
		// that name wins.
		foreach (Component c in go.GetComponents<Component>())
			if (c.GetType().Name == scriptName) { script = c; break; }
		if (script == null) { output.AppendLine("error: " + go.name + " has no " + scriptName); return; }

		List<string> args = new List<string>();
		for (int i = 3; i < words.Length; i++) args.Add(words[i]);

		MethodInfo method = null;
		// Public instance and static methods are both searched. The first one with the right name
		// and parameter count wins, and so does a one-string method when several words are given;
		// those words are joined later. "call X Talk.Say hello world" passes "hello world".
		foreach (MethodInfo m in script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
		{
			if (m.Name != methodName) continue;
			int n = m.GetParameters().Length;
			if (n == args.Count || (n == 1 && args.Count > 1 && m.GetParameters()[0].ParameterType == typeof(string)))
			{
				method = m;
				break;
			}
		}
		if (method == null) { output.AppendLine("error: " + scriptName + " has no public " + methodName + " taking " + args.Count + " argument(s)"); return; }

		ParameterInfo[] ps = method.GetParameters();
		if (ps.Length == 1 && args.Count > 1)
			args = new List<string> { string.Join(" ", args) };
		object[] values = new object[ps.Length];
		for (int i = 0; i < ps.Length; i++)
			values[i] = Convert(args[i], ps[i].ParameterType);
		// A static method is invoked with no target. The script instance is used only for instance
		// methods.
		object result = method.Invoke(method.IsStatic ? null : script, values);
		// Only a non-void result is printed. A method returning null prints "returned null".
		if (method.ReturnType != typeof(void))
			output.AppendLine("returned " + Describe(result));
		// One frame runs after the call, so its effects have been stepped before the next command.
		Frame();
	}

	static object Convert(string s, Type type)
	{
		// Invariant culture, so "1.5" parses the same on any machine locale.
		CultureInfo inv = CultureInfo.InvariantCulture;
		if (type == typeof(string)) return s;
		if (type == typeof(int)) return int.Parse(s, inv);
		if (type == typeof(float)) return float.Parse(s, inv);
		if (type == typeof(bool)) return bool.Parse(s);
		if (type.IsEnum) return Enum.Parse(type, s, true);
		if (type == typeof(Vector3) || type == typeof(Vector2))
		{
			// Components are split on commas, and missing ones are 0. "1,2" gives Vector3(1, 2,
			// 0). A Vector2 ignores a third value.
			string[] p = s.Split(',');
			float x = float.Parse(p[0], inv), y = p.Length > 1 ? float.Parse(p[1], inv) : 0f, z = p.Length > 2 ? float.Parse(p[2], inv) : 0f;
			if (type == typeof(Vector2)) return new Vector2(x, y);
			return new Vector3(x, y, z);
		}
		if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			// A GameObject argument is an object name. For a component type, that object's
			// component of the type is passed, and a missing object or component throws.
			GameObject go = EngineHost.FindAny(s);
			if (go == null) throw new ArgumentException("no object named '" + s + "'");
			if (type == typeof(GameObject)) return go;
			Component c = go.GetComponent(type);
			if (c == null) throw new ArgumentException(s + " has no " + type.Name);
			return c;
		}
		throw new ArgumentException("cannot convert '" + s + "' to " + type.Name);
	}

	static string Describe(object value)
	{
		if (value == null) return "null";
		// Arrays are described item by item and recursively, so a nested int array prints as "[[1,
		// 2], [3]]".
		if (value is Array)
		{
			List<string> items = new List<string>();
			foreach (object o in (Array)value) items.Add(Describe(o));
			return "[" + string.Join(", ", items) + "]";
		}
		// Invariant format, so 1.5f prints "1.5" and never "1,5".
		if (value is float) return ((float)value).ToString(CultureInfo.InvariantCulture);
		return value.ToString();
	}

	// ------------------------------------------------------------------ show, pref

	static void Show(GameObject go, int depth, StringBuilder output)
	{
		StringBuilder line = new StringBuilder();
		// Two spaces per depth level. activeSelf shows the object's own flag, so a child of an
		// inactive parent can still read [active].
		line.Append(new string(' ', depth * 2)).Append(go.name).Append(go.activeSelf ? " [active]" : " [inactive]");
		Vector3 p = go.transform.localPosition;
		// Position is printed only when it is not the local origin, with up to two decimals:
		// (1.256, 0, 3) prints "pos=(1.26,0,3)".
		if (p != Vector3.zero)
			line.Append(" pos=(").Append(p.x.ToString("0.##", CultureInfo.InvariantCulture)).Append(',').Append(p.y.ToString("0.##", CultureInfo.InvariantCulture)).Append(',').Append(p.z.ToString("0.##", CultureInfo.InvariantCulture)).Append(')');
		Text text = go.GetComponent<Text>();
		if (text != null) line.Append(" text=\"").Append(text.text).Append('"');
		Image image = go.GetComponent<Image>();
		if (image != null)
		{
			line.Append(" image=").Append(image.sprite != null ? image.sprite.name : "none");
			if (!image.enabled) line.Append("(hidden)");
			// Colour is printed only when it is not white, so a default image stays short.
			if (image.color != Color.white) line.Append(" color=").Append(ColorText(image.color));
			if (image.material != null) line.Append(" material=").Append(image.material.name);
		}
		Slider slider = go.GetComponent<Slider>();
		if (slider != null) line.Append(" slider=").Append(slider.value.ToString(CultureInfo.InvariantCulture)).Append('/').Append(slider.maxValue.ToString(CultureInfo.InvariantCulture));
		Button button = go.GetComponent<Button>();
		if (button != null && !button.interactable) line.Append(" (not interactable)");
		Animator animator = go.GetComponent<Animator>();
		if (animator != null)
		{
			if (!string.IsNullOrEmpty(animator.CurrentState)) line.Append(" anim=").Append(animator.CurrentState);
			if (!animator.enabled) line.Append(" (animator off)");
		}
		output.AppendLine(line.ToString());
		// Children are shown depth-first, each one level deeper than its parent.
		foreach (Transform child in go.transform)
			Show(child.gameObject, depth + 1, output);
	}

	static string ColorText(Color c)
	{
		return "(" + c.r.ToString("0.##", CultureInfo.InvariantCulture) + "," + c.g.ToString("0.##", CultureInfo.InvariantCulture) + "," +
			   c.b.ToString("0.##", CultureInfo.InvariantCulture) + "," + c.a.ToString("0.##", CultureInfo.InvariantCulture) + ")";
	}

	static string Pref(string key)
	{
		// A missing key prints "none" and does not fall through to the int or float reads.
		if (!PlayerPrefs.HasKey(key))
			return "none";
		// int.MinValue marks "no int read": when GetInt hands back this default, the key is read
		// as a float instead.
		const int noInt = int.MinValue;
		int i = PlayerPrefs.GetInt(key, noInt);
		if (i != noInt)
			return i.ToString(CultureInfo.InvariantCulture);
		return PlayerPrefs.GetFloat(key, 0f).ToString(CultureInfo.InvariantCulture);
	}
}
