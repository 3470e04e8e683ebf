// Stand-in for the Unity engine's Input and immediate-mode GUI (GUILayout). The player sets them:
// keys and mouse buttons it presses are reported during the next frame only; text it types and
// buttons it presses reach the next OnGUI pass.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Space, Return, Escape,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Mouse0, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
	}

	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		static List<KeyCode> keysNext = new List<KeyCode>(), keysUp = new List<KeyCode>();
		static List<int> downNext = new List<int>(), upNext = new List<int>(), down = new List<int>(), up = new List<int>();

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		// Names as the engine spells them: "g", "space", "escape", "mouse 3".
		public static bool GetKeyUp(string name) { return keysUp.Contains(Key(name)); }
		public static bool GetMouseButtonDown(int button) { return down.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return up.Contains(button); }

		// For the player: the key goes up during the next frame.
		public static void PressKey(string name) { keysNext.Add(Key(name)); }
		// For the player: the mouse button goes down or up during the next frame.
		public static void MouseButton(int button, bool isDown) { (isDown ? downNext : upNext).Add(button); }

		static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name.Replace(" ", ""), true); }

		internal static void Advance()
		{
			keysUp = keysNext; keysNext = new List<KeyCode>();
			down = downNext; downNext = new List<int>();
			up = upNext; upNext = new List<int>();
		}
		internal static void Clear() { keysUp.Clear(); down.Clear(); up.Clear(); }
		internal static void Reset()
		{
			Advance(); Clear();
			mousePosition = acceleration = Vector3.zero;
		}
	}

	public sealed class GUILayoutOption { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public sealed class GUIStyleState { public Color textColor; }

	public sealed class GUIStyle
	{
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUILayout
	{
		static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
		static string pressed;
		static int fields;

		// The N-th text field (from 1) of the pass returns what the player typed into it.
		public static string TextField(string text, params GUILayoutOption[] options)
		{
			return typed.TryGetValue(++fields, out string t) ? t : text;
		}

		// True once, in the pass after the player pressed the button with this label.
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			if (text != pressed) return false;
			pressed = null;
			return true;
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		// For the player: text typed into the N-th text field, a button pressed.
		public static void Type(int n, string text) { typed[n] = text; }
		public static void Press(string label) { pressed = label; }

		internal static void BeginPass() { fields = 0; }
		internal static void EndPass() { typed.Clear(); pressed = null; }
		internal static void Reset() { EndPass(); }
	}
}
