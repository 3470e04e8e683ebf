// Stand-in for the Boo runtime that UnityScript code links against (string concatenation of the
// `+` operator), and for the namespace UnityEngine.SocialPlatforms that the scripts import but do not use.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	/// <summary>UnityScript's `+` when a side is a string: concatenation, null is empty, numbers in invariant form.</summary>
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return a + b; }
		public static string op_Addition(string a, object b) { return a + Text(b); }
		public static string op_Addition(object a, string b) { return Text(a) + b; }
		static string Text(object o) { return Convert.ToString(o, CultureInfo.InvariantCulture); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Placeholder: the scripts only import this namespace.</summary>
	public interface ISocialPlatform { }
}
