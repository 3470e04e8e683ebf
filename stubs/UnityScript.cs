// Stand-in for the UnityScript runtime library: its growable Array and the parseInt/parseFloat builtins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace UnityScript.Lang
{
	/// <summary>UnityScript's untyped, growable array.</summary>
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public Array(params object[] values) { items.AddRange(values); }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public int length { get { return items.Count; } }
		public void Add(object value) { items.Add(value); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	/// <summary>parseInt/parseFloat read the number at the start of the text ("12abc" is 12, "3.7" is 3 for parseInt);
	/// text that does not start with a number throws FormatException.</summary>
	public static class UnityBuiltins
	{
		static readonly Regex IntStart = new Regex(@"^\s*[+-]?\d+");
		static readonly Regex FloatStart = new Regex(@"^\s*[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");

		public static int parseInt(string value) { return int.Parse(Leading(IntStart, value), CultureInfo.InvariantCulture); }
		public static int parseInt(float value) { return (int)value; }
		public static float parseFloat(string value) { return float.Parse(Leading(FloatStart, value), CultureInfo.InvariantCulture); }
		public static float parseFloat(float value) { return value; }

		static string Leading(Regex start, string value)
		{
			Match m = start.Match(value ?? "");
			if (!m.Success) throw new FormatException("not a number: \"" + value + "\"");
			return m.Value.Trim();
		}
	}
}
