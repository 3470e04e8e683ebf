// Stand-in for the iTween animation library: MoveAdd and RotateAdd move or turn an object by the
// given amounts (in its own space) over `time` seconds after `delay`, eased, once or ping-pong forever.
using System;
using System.Collections;
using UnityEngine;

/// <summary>One running tween; MoveAdd and RotateAdd add one to the object, it moves it each frame.</summary>
public class iTween : MonoBehaviour
{
	public bool rotate;
	public Vector3 amount;
	public float time = 1f, delay;
	public string easeType = "linear";
	public bool pingPong;
	float wait = -1f, run, done;
	bool reverse;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool rotate)
	{
		iTween t = target.AddComponent<iTween>();
		t.rotate = rotate;
		t.amount = new Vector3(Num(args, "x", 0f), Num(args, "y", 0f), Num(args, "z", 0f));
		t.time = Num(args, "time", 1f);
		t.delay = Num(args, "delay", 0f);
		t.easeType = (Arg(args, "easetype") ?? "linear").ToString();
		t.pingPong = string.Equals((Arg(args, "looptype") ?? "").ToString(), "pingPong", StringComparison.OrdinalIgnoreCase);
		// As the library does: a tween of the same kind already running is replaced, unless the new
		// one is identical (a call repeated every frame), which is dropped.
		foreach (iTween old in target.GetComponents(typeof(iTween)))
			if (old != t && old.rotate == rotate)
			{
				if (old.amount == t.amount && old.time == t.time && old.delay == t.delay && old.easeType == t.easeType && old.pingPong == t.pingPong) { Destroy(t); return; }
				Destroy(old);
			}
	}

	// Keys are read without regard to case: the callers write "easetype", "easeType" and "EaseType".
	static object Arg(Hashtable args, string key)
	{
		foreach (DictionaryEntry e in args)
			if (string.Equals(e.Key as string, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
		return null;
	}

	static float Num(Hashtable args, string key, float fallback)
	{
		object v = Arg(args, key);
		return v == null ? fallback : Convert.ToSingle(v, System.Globalization.CultureInfo.InvariantCulture);
	}

	public void Update()
	{
		float dt = Time.deltaTime;
		if (wait < 0f) wait = delay;
		if (wait > 0f) { wait -= dt; if (wait > 0f) return; dt = -wait; wait = 0f; }
		run += dt;
		float p = time > 0f ? Math.Min(1f, Math.Max(0f, run / time)) : 1f;
		float eased = Ease(easeType, reverse ? 1f - p : p);
		Vector3 step = amount * (eased - done);
		done = eased;
		if (rotate) transform.localRotation = transform.localRotation * Quaternion.Euler(step.x, step.y, step.z);
		else transform.Translate(step);
		if (p < 1f) return;
		if (!pingPong) { Destroy(this); return; }
		reverse = !reverse; run = 0f; wait = delay;
	}

	/// <summary>Eased share (0 to 1) of the way at share t of the time; unknown names are linear.</summary>
	public static float Ease(string name, float t)
	{
		switch (name)
		{
			case "easeOutQuart": t -= 1f; return 1f - t * t * t * t;
			case "easeOutBack": { const float s = 1.70158f; t -= 1f; return t * t * ((s + 1f) * t + s) + 1f; }
			case "easeOutElastic":
				if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * (2 * Math.PI) / 0.3)) + 1f;
			default: return t;
		}
	}
}
