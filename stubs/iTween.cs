// A small working replacement for iTween, the outside tweening library, written from this
// project's calls: Hash, MoveTo, RotateTo and ScaleTo with the keys "x", "y", "z", "time",
// "delay" and "easetype", and Stop. Each running tween is a component that steps on the frames.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutCubic, easeInOutCirc, spring }

	string kind;
	Hashtable args;
	float time, delay, elapsed;
	EaseType? ease;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void Stop()
	{
		foreach (var target in GameObject.all)
			target.components.RemoveAll(c => c is iTween);
	}

	/// <summary>
	/// Replaces a running tween of the same kind on the target, unless its arguments are all the
	/// same; then the running one goes on.
	/// </summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		var running = target.components.OfType<iTween>().FirstOrDefault(t => t.kind == kind);
		if (running != null)
		{
			if (running.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(args[k], running.args[k])))
				return;
			target.components.Remove(running);
		}
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
		tween.ease = args["easetype"] is string name ? Enum.Parse<EaseType>(name) : (EaseType?)args["easetype"];
		tween.Step(0);
	}

	void Update()
	{
		Step(Time.deltaTime);
	}

	void Step(float seconds)
	{
		elapsed += seconds;
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			from = Value();
			to = new Vector3(Axis("x", from.x), Axis("y", from.y), Axis("z", from.z));
		}
		float t = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time), k = Ease(t);
		var value = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
		if (kind == "move")
			transform.position = value;
		else if (kind == "rotate")
			transform.eulerAngles = value;
		else
			transform.localScale = value;
		if (t >= 1)
			gameObject.components.Remove(this);
	}

	Vector3 Value() => kind == "move" ? transform.position : kind == "rotate" ? transform.eulerAngles : transform.localScale;

	/// <summary>
	/// An axis left out keeps its value; a rotation takes the shorter way round.
	/// </summary>
	float Axis(string key, float now)
	{
		if (!args.ContainsKey(key))
			return now;
		float value = Convert.ToSingle(args[key]);
		return kind == "rotate" ? now + ((value - now) % 360 + 540) % 360 - 180 : value;
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.easeOutCubic:
				return 1 - (1 - t) * (1 - t) * (1 - t);
			case EaseType.easeInOutCirc:
				return t < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : (1 + (float)Math.Sqrt(1 - (2 - 2 * t) * (2 - 2 * t))) / 2;
			case EaseType.spring:
				// Overshoots the end and settles back on it.
				return 1 - (float)(Math.Pow(1 - t, 3) * Math.Cos(3 * Math.PI * t));
			default:
				return t;
		}
	}
}
