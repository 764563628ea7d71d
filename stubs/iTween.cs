// Replacement for iTween, the tween library: MoveTo and ScaleTo with the keys and easings the
// scripts use, written for this project. A tween is a component that the engine's frames drive.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, spring, easeOutElastic, easeOutBack }
	public enum LoopType { none, pingPong }

	bool scale;
	Hashtable args;
	float elapsed, duration;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}
	public static void MoveTo (GameObject target, Hashtable args) {
		Begin (target, args, false);
	}
	public static void ScaleTo (GameObject target, Hashtable args) {
		Begin (target, args, true);
	}
	// A new tween replaces the object's running tween of the same kind.
	static void Begin (GameObject target, Hashtable args, bool scale) {
		iTween tween = target.components.OfType<iTween> ().FirstOrDefault (t => t.scale == scale) ?? target.AddComponent<iTween> ();
		tween.scale = scale;
		tween.args = args;
		tween.elapsed = 0;
		tween.running = false;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float delay = Get ("delay", 0);
		if (elapsed < delay)
			return;
		if (!running) {
			// Starts from the values the object has once the delay is over; only the given axes move.
			running = true;
			from = Value;
			to = new Vector3 (Get ("x", from.x), Get ("y", from.y), Get ("z", from.z));
			duration = args.ContainsKey ("speed") ? Vector3.Distance (from, to) / Get ("speed", 1) : Get ("time", 1);
		}
		float t = duration > 0 ? (elapsed - delay) / duration : 1;
		if (t < 1) {
			float e = Ease (args ["easetype"] is EaseType ? (EaseType)args ["easetype"] : EaseType.linear, t);
			Value = new Vector3 (from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
			return;
		}
		Value = to;
		object loop = args ["loopType"];
		if (loop is LoopType && (LoopType)loop == LoopType.pingPong) {
			to = from;
			from = Value;
			elapsed -= duration;
		} else {
			gameObject.components.Remove (this);
		}
		if (args ["oncomplete"] != null)
			((GameObject)(args ["oncompletetarget"] ?? gameObject)).SendMessage ((string)args ["oncomplete"]);
	}

	float Get (string key, float fallback) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : fallback;
	}

	Vector3 Value {
		get { return scale ? transform.localScale : transform.localPosition; }
		set { if (scale) transform.localScale = value; else transform.localPosition = value; }
	}

	// 0 at t 0 and 1 at t 1; all but linear overshoot before they settle.
	static float Ease (EaseType type, float t) {
		float u = 1 - t;
		switch (type) {
		case EaseType.spring: return 1 - u * u * (float)Math.Cos (3 * Math.PI * t);
		case EaseType.easeOutElastic: return 1 - u * u * u * (float)Math.Cos (6 * Math.PI * t);
		case EaseType.easeOutBack: return 1 - u * u * (1 - 2.7f * t);
		default: return t;
		}
	}
}
