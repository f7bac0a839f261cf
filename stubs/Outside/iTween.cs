// Stand-in for iTween, the Unity tweening plug-in: a small working replacement with the members the
// game's scripts call. A tween is a component on its target that moves, turns or counts frame by
// frame, calls onupdate with the value and oncomplete at the end. Keys are case-insensitive;
// unknown keys are ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only five ease types exist here, where iTween has many more.
	/// </summary>
	public enum EaseType { linear, easeInOutSine, easeOutCirc, easeInExpo, easeInQuint }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Rotate, Value }

	Kind kind;
	Dictionary<string, object> args;
	Vector3 from, to;
	float fromValue, toValue, elapsed, time = 1, delay;
	bool running, isLocal, reverse, rotateFrom;

	public static Hashtable Hash(params object[] pairs)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.Move, args);
	public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("position", position, "time", time));
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, Kind.Rotate, args);
	public static void RotateFrom(GameObject target, Hashtable args) { args["rotatefrom"] = true; Launch(target, Kind.Rotate, args); }
	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, Kind.Value, args);

	static void Launch(GameObject target, Kind kind, Hashtable table)
	{
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in table) t.args[e.Key.ToString()] = e.Value;
		t.time = t.Float("time", 1);
		t.delay = t.Float("delay", 0);
		t.isLocal = t.args.TryGetValue("islocal", out var l) && (bool)l;
		t.rotateFrom = t.args.ContainsKey("rotatefrom");
	}

	float Float(string key, float fallback) => args.TryGetValue(key, out var v) ? Convert.ToSingle(v) : fallback;

	Vector3 Current
	{
		get => kind == Kind.Move ? (isLocal ? transform.localPosition : transform.position)
			: (isLocal ? transform.localEulerAngles : transform.eulerAngles);
		set
		{
			if (kind == Kind.Move) { if (isLocal) transform.localPosition = value; else transform.position = value; }
			else if (isLocal) transform.localEulerAngles = value; else transform.eulerAngles = value;
		}
	}

	void Begin()
	{
		running = true;
		foreach (var other in gameObject.GetComponents())
			if (other is iTween t && t != this && t.running && t.kind == kind) Destroy(t);
		if (kind == Kind.Value) { fromValue = Float("from", 0); toValue = Float("to", 0); return; }
		from = Current;
		string whole = kind == Kind.Move ? "position" : "rotation";
		// A Transform given as the position or rotation fails this cast, while iTween also accepts
		// a Transform as the goal.
		to = args.TryGetValue(whole, out var v) ? (Vector3)v
			: new Vector3(Float("x", from.x), Float("y", from.y), Float("z", from.z));
		if (kind == Kind.Rotate)
		{
			if (rotateFrom) { var swap = from; from = to; to = swap; }
			to = new Vector3(Near(from.x, to.x), Near(from.y, to.y), Near(from.z, to.z));
		}
	}

	static float Near(float from, float to)
	{
		float d = (to - from) % 360f;
		if (d > 180) d -= 360; else if (d < -180) d += 360;
		return from + d;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running) Begin();
		float p = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time);
		float e = Ease(reverse ? 1 - p : p);
		if (kind == Kind.Value) Send("onupdate", fromValue + (toValue - fromValue) * e);
		else Current = from + (to - from) * e;
		if (p < 1) return;
		Send("oncomplete", null);
		var loop = args.TryGetValue("looptype", out var lt) ? (LoopType)lt : LoopType.none;
		if (loop == LoopType.none) { Destroy(this); return; }
		if (loop == LoopType.pingPong) reverse = !reverse;
		elapsed = delay;
	}

	void Send(string key, object value)
	{
		if (!args.TryGetValue(key, out var method)) return;
		var target = args.TryGetValue(key + "target", out var t) ? (GameObject)t : gameObject;
		target.SendMessage((string)method, value);
	}

	float Ease(float t)
	{
		// Only an EaseType value is read here: an ease type given by its name as a string fails
		// this cast, though iTween also accepts the name.
		var ease = args.TryGetValue("easetype", out var v) ? (EaseType?)(EaseType)v : null;
		switch (ease)
		{
			case EaseType.linear: return t;
			case EaseType.easeInOutSine: return -0.5f * (MathF.Cos(MathF.PI * t) - 1);
			case EaseType.easeOutCirc: return MathF.Sqrt(1 - (t - 1) * (t - 1));
			case EaseType.easeInExpo: return t <= 0 ? 0 : MathF.Pow(2, 10 * (t - 1));
			case EaseType.easeInQuint: return t * t * t * t * t;
			default: return t >= 1 ? 1 : 1 - MathF.Pow(2, -10 * t); // iTween's default, easeOutExpo
		}
	}
}
