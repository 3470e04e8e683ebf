// The engine's part: starts the game at the boot scene, reads commands (one a line, from standard
// input or the file given as argument), runs frames of 1/30 s and prints the engine's log.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = Inv;
		Scenes.RegisterAll();
		Engine.LoadLevel("Loading");
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null) Command(line);
		Engine.Out.WriteLine("log: quit");
	}

	// load SCENE · wait SECONDS · click PATH · press PATH · release PATH · key NAME · mouse X Y down|up ·
	// tilt X Y Z · send PATH METHOD [ARG] · gui LABEL · type N TEXT · show PATH · quit
	public static void Command(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return;
		int space = line.IndexOf(' ');
		string name = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (name)
			{
				case "load": Engine.LoadLevel(rest); break;
				case "wait": Engine.Wait(float.Parse(rest, Inv)); break;
				case "click": Tap(rest, "OnClick", null); break;
				case "press": Tap(rest, "OnPress", true); break;
				case "release": Tap(rest, "OnPress", false); break;
				case "key": Input.PressKey(rest); Engine.Frame(); break;
				case "mouse":
					Input.mousePosition = new Vector3(float.Parse(words[0], Inv), float.Parse(words[1], Inv), 0);
					Input.MouseButton(0, words[2] == "down");
					Engine.Frame();
					break;
				case "tilt": Input.acceleration = new Vector3(float.Parse(words[0], Inv), float.Parse(words[1], Inv), float.Parse(words[2], Inv)); break;
				case "send": Send(rest.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)); break;
				case "gui": GUILayout.Press(rest); Engine.Frame(); break;
				case "type":
					GUILayout.Type(int.Parse(words[0], Inv), space < 0 ? "" : rest.Substring(words[0].Length).TrimStart());
					Engine.Frame();
					break;
				case "show": Show(rest); break;
				case "quit": Engine.QuitRequested = true; break;
				default: Engine.Out.WriteLine("error: unknown command: " + line); break;
			}
		}
		catch (Exception e) { Engine.Out.WriteLine("error: " + name + ": " + e.GetType().Name + ": " + e.Message); }
	}

	// NGUI's taps reach active objects only (not one whose collider is off) and need no receiver.
	// Like the engine's input, the message arrives during the frame that follows.
	static void Tap(string path, string message, object value)
	{
		GameObject go = GameObject.Find(path);
		if (go == null) Engine.Out.WriteLine("error: no active object " + path);
		else if (go.collider != null && !go.collider.enabled) { }
		else if (value == null) Engine.NextFrame(() => go.SendMessage(message, null, SendMessageOptions.DontRequireReceiver));
		else Engine.NextFrame(() => go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver));
		Engine.Frame();
	}

	// The engine's and the device's messages reach objects active or not; ARG is passed as text.
	static void Send(string[] words)
	{
		GameObject go = Engine.FindAny(words[0]);
		if (go == null) Engine.Out.WriteLine("error: no object " + words[0]);
		else if (words.Length > 2) Engine.NextFrame(() => go.SendMessage(words[1], words[2]));
		else Engine.NextFrame(() => go.SendMessage(words[1]));
		Engine.Frame();
	}

	// PATH active=… layer=… position=(x, y, z), then a line Type.field=value for each public field
	// of each component (Type alone if it has none).
	static void Show(string path)
	{
		GameObject go = Engine.FindAny(path);
		if (go == null) { Engine.Out.WriteLine("error: no object " + path); return; }
		Engine.Out.WriteLine(path + " active=" + go.active + " layer=" + go.layer + " position=" + Format(go.transform.position));
		foreach (Component c in go.GetComponents(typeof(Component)))
		{
			if (c is Transform) continue;
			string type = c.GetType().Name;
			FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			if (fields.Length == 0) Engine.Out.WriteLine("  " + type);
			foreach (FieldInfo f in fields) Engine.Out.WriteLine("  " + type + "." + f.Name + "=" + Format(f.GetValue(c)));
		}
	}

	// Objects by name, numbers to 3 decimals, lists as [count] and their first items.
	static string Format(object v)
	{
		switch (v)
		{
			case null: return "null";
			case UnityEngine.Object o: return o ? o.name : "null";
			case float f: return Number(f);
			case double d: return Number(d);
			case Vector3 p: return "(" + Number(p.x) + ", " + Number(p.y) + ", " + Number(p.z) + ")";
			case Quaternion q: return Format(q.eulerAngles);
			case Color c: return "RGBA(" + Number(c.r) + ", " + Number(c.g) + ", " + Number(c.b) + ", " + Number(c.a) + ")";
			case string s: return s.Replace("\n", "\\n");
			case IList list:
				string items = string.Join(", ", list.Cast<object>().Take(8).Select(Format));
				return "[" + list.Count + "]" + (list.Count > 0 ? " " + items : "") + (list.Count > 8 ? ", ..." : "");
			default: return Convert.ToString(v, Inv);
		}
	}

	static string Number(double d) { return (Math.Round(d, 3) + 0.0).ToString("0.###", Inv); }
}
