// Stand-in for iTween, the tweening library. It is not iTween: it holds only the calls that src/ makes.
// Each tween is an iTween component on the object it changes, moved on frame by frame by the engine's
// loop; only the axes that a tween names change.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, spring, easeOutBounce, easeInOutElastic }
	public enum LoopType { none, loop, pingPong }

	string type;
	Hashtable args;
	float delay, time, elapsed;
	bool running, paused;
	bool[] named = new bool[3];
	/// <summary>
	/// Where a swing starts and ends; a shake keeps its amount in to.
	/// </summary>
	Vector3 from, to;

	/// <summary>
	/// Pairs of key and value; the keys are case-insensitive.
	/// </summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}
	public static void MoveTo (GameObject target, Hashtable args) { add (target, "move", args); }
	public static void RotateTo (GameObject target, Hashtable args) { add (target, "rotate", args); }
	public static void ScaleTo (GameObject target, Hashtable args) { add (target, "scale", args); }
	/// <summary>
	/// Random turns within the amount about the start, back to the start at the end of each cycle.
	/// </summary>
	public static void ShakeRotation (GameObject target, Hashtable args) { add (target, "shake", args); }
	public static void Pause (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) tween.paused = true;
	}
	public static void Resume (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) tween.paused = false;
	}
	public static void Stop (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween> ()) Destroy (tween);
	}

	static void add (GameObject target, string type, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.type = type;
		tween.args = args;
		tween.delay = number ("delay", args, 0);
	}
	static float number (string key, Hashtable args, float otherwise) { return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise; }

	Vector3 current {
		get {
			if (type == "move") return args.ContainsKey ("islocal") && (bool)args["islocal"] ? transform.localPosition : transform.position;
			return type == "scale" ? transform.localScale : transform.localRotation.eulerAngles;
		}
		set {
			if (type == "move" && args.ContainsKey ("islocal") && (bool)args["islocal"]) transform.localPosition = value;
			else if (type == "move") transform.position = value;
			else if (type == "scale") transform.localScale = value;
			else transform.localRotation = Quaternion.Euler (value.x, value.y, value.z);
		}
	}

	void begin () {
		from = current;
		to = type == "shake" ? new Vector3 () : from;
		double distance = 0;
		for (int i = 0; i < 3; i++) {
			string axis = "xyz".Substring (i, 1);
			named[i] = args.ContainsKey (axis);
			if (named[i]) to[i] = number (axis, args, 0);
			distance += (to[i] - from[i]) * (to[i] - from[i]);
		}
		time = args.ContainsKey ("speed") ? (float)Math.Sqrt (distance) / number ("speed", args, 1) : number ("time", args, 1);
		running = true;
	}

	void Update () {
		if (paused) return;
		if (!running) {
			if (delay > 0.0001f) {
				delay -= Engine.frame;
				return;
			}
			begin ();
		}
		elapsed += Engine.frame;
		bool end = elapsed >= time - 0.0001f;
		apply (end ? 1 : elapsed / time);
		if (!end) return;
		elapsed = 0;
		LoopType loop = args.ContainsKey ("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (loop == LoopType.none) Destroy (this);
		if (loop == LoopType.loop && type != "shake") apply (0);
		if (loop == LoopType.pingPong && type != "shake") {
			Vector3 swap = from;
			from = to;
			to = swap;
		}
		if (args.ContainsKey ("oncomplete")) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage ((string)args["oncomplete"]);
	}

	void apply (float t) {
		Vector3 value = current;
		EaseType ease = args.ContainsKey ("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		for (int i = 0; i < 3; i++) {
			if (!named[i]) continue;
			if (type == "shake") value[i] = from[i] + (t < 1 ? UnityEngine.Random.Range (-1f, 1f) * to[i] * (1 - t) : 0);
			else value[i] = from[i] + (to[i] - from[i]) * curve (ease, t);
		}
		current = value;
	}

	static float curve (EaseType ease, float t) {
		if (ease == EaseType.spring) return 1 - (float)(Math.Pow (1 - t, 2) * Math.Cos (t * Math.PI * 2.5));
		if (ease == EaseType.easeOutBounce) {
			if (t < 1 / 2.75f) return 7.5625f * t * t;
			if (t < 2 / 2.75f) return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f) return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		}
		if (ease == EaseType.easeInOutElastic && t > 0 && t < 1) {
			double wave = Math.Sin ((20 * t - 11.125) * 2 * Math.PI / 4.5);
			return (float)(t < 0.5 ? -Math.Pow (2, 20 * t - 10) * wave / 2 : Math.Pow (2, 10 - 20 * t) * wave / 2 + 1);
		}
		return t;
	}
}
