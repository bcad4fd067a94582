// A small working replacement for the iTween tween library: each call adds a tween to the target
// that runs on the engine's clock, from `delay` to `delay`+`time` (1 s unless given), in a straight
// line; `easetype` is taken and not reproduced.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { spring }

	string kind;
	Hashtable args;
	float begin, time;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, "position", args, true); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scale", args, true); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "alpha", args, false); }

	static void Launch(GameObject target, string kind, Hashtable args, bool fromGiven)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.begin = Time.time + Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
		if (fromGiven)
		{
			// Starts at the given value now and ends where the object was.
			tween.to = tween.Value;
			tween.from = tween.Given();
			tween.Value = tween.from;
			tween.running = true;
		}
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	// The current value with the axes that the arguments name replaced.
	Vector3 Given()
	{
		var v = Value;
		return kind == "alpha" ? new Vector3(Number(args, "alpha", v.x), 0, 0)
			: new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z));
	}

	Vector3 Value
	{
		get
		{
			if (kind == "position") return transform.position;
			if (kind == "scale") return transform.localScale;
			return new Vector3(renderer ? renderer.material.color.a : 1, 0, 0);
		}
		set
		{
			if (kind == "position") transform.position = value;
			else if (kind == "scale") transform.localScale = value;
			else Fade(transform, value.x);
		}
	}

	static void Fade(Transform t, float alpha)
	{
		if (t.renderer)
			t.renderer.material.color.a = alpha;
		foreach (Transform child in t)
			Fade(child, alpha);
	}

	void Update()
	{
		if (Time.time < begin)
			return;
		if (!running)
		{
			from = Value;
			to = Given();
			running = true;
		}
		float done = time <= 0 ? 1 : Math.Min(1, (Time.time - begin) / time);
		Value = from + (to - from) * done;
		if (done >= 1)
			Destroy(this);
	}
}
