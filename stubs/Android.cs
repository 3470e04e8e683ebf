// Stand-in for the engine's bridge to the Android device (Java classes and objects): each Call is
// printed as "android: <Class>.<Method>(<args>)" and does nothing; the device's answers come
// through the player's `send` command.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args)
		{
			List<string> shown = new List<string>();
			foreach (object a in args) shown.Add(a is bool ? ((bool)a ? "true" : "false") : System.Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture));
			Debug.Log("android: " + className + "." + methodName + "(" + string.Join(", ", shown) + ")");
		}

		/// <summary>A static field of the class; an object field (e.g. "currentActivity") is an object of that class.</summary>
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className);
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
