// Small replacement of the iTween tween library, written from how the game's scripts call it.
// A tween is a component on its object, driven by the frame loop on scaled time. It starts after
// its delay, takes its start value then, ends any running tween of the same kind on that object
// and ends exactly on its target value, then sends its oncomplete message.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float time;
	float delay;
	float elapsed;
	bool running;
	bool forward = true;
	// A relative tween (moveby, punch) goes from zero to its offset.
	Vector3 from;
	Vector3 to;
	Vector3[] path;
	// What a relative tween (moveby, punch) has added so far.
	Vector3 applied;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	// To x and y, or along a path.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, "moveby", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	// The scale swings out by x and y and settles back.
	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, "punch", args);
	}

	// z in whole turns.
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	// Every tween on the object stops where it is.
	public static void Stop(GameObject target)
	{
		target.Components.RemoveAll(c => c is iTween);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	bool SameKind(iTween other)
	{
		return other.kind == kind || (other.kind.StartsWith("move") && kind.StartsWith("move"));
	}

	void Begin()
	{
		running = true;
		foreach (iTween other in gameObject.Components.OfType<iTween>().Where(t => t != this && t.running && SameKind(t)).ToList())
		{
			other.Apply(1);
			gameObject.Components.Remove(other);
		}
		Transform t = gameObject.transform;
		switch (kind)
		{
		case "move":
			from = t.position;
			to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), from.z);
			if (args.ContainsKey("path"))
			{
				path = new[] { from }.Concat((Vector3[])args["path"]).ToArray();
			}
			break;
		case "moveby":
			to = new Vector3(Number(args, "x", 0), Number(args, "y", 0), 0);
			break;
		case "scale":
			from = t.localScale;
			to = (Vector3)args["scale"];
			break;
		case "punch":
			to = new Vector3(Number(args, "x", 0), Number(args, "y", 0), 0);
			break;
		case "rotate":
			from = t.eulerAngles;
			to = new Vector3(from.x, from.y, from.z + Number(args, "z", 0) * 360);
			break;
		}
	}

	static float Ease(string type, float t)
	{
		const float back = 1.70158f;
		switch (type)
		{
		case "easeInSine":
			return 1 - (float)Math.Cos(t * Math.PI / 2);
		case "easeOutSine":
			return (float)Math.Sin(t * Math.PI / 2);
		case "easeInQuart":
			return t * t * t * t;
		case "easeInBack":
			return t * t * ((back + 1) * t - back);
		case "easeOutBack":
			t = t - 1;
			return t * t * ((back + 1) * t + back) + 1;
		case "easeOutElastic":
			if (t <= 0 || t >= 1)
			{
				return t <= 0 ? 0 : 1;
			}
			return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
		default:
			return t;
		}
	}

	static Vector3 Between(Vector3 a, Vector3 b, float f)
	{
		return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
	}

	// Sets the value for a share of the way from 0 to 1; at 1 it is exactly the target.
	void Apply(float share)
	{
		Transform t = gameObject.transform;
		Vector3 start = forward ? from : to;
		Vector3 end = forward ? to : from;
		float f = share >= 1 ? 1 : Ease((string)args["easetype"], share);
		switch (kind)
		{
		case "move":
			t.position = path == null ? Between(start, end, f) : AlongPath(f);
			break;
		case "moveby":
			t.position = Add(t.position, Between(start, end, f));
			break;
		case "scale":
			t.localScale = Between(start, end, f);
			break;
		case "punch":
			float swing = share >= 1 ? 0 : (float)(Math.Sin(share * Math.PI * 3) * (1 - share));
			t.localScale = Add(t.localScale, Between(from, to, swing));
			break;
		case "rotate":
			t.eulerAngles = Between(start, end, f);
			break;
		}
	}

	// Moves a value by the change of the relative offset since the last frame.
	Vector3 Add(Vector3 value, Vector3 offset)
	{
		Vector3 sum = new Vector3(value.x + offset.x - applied.x, value.y + offset.y - applied.y, value.z + offset.z - applied.z);
		applied = offset;
		return sum;
	}

	Vector3 AlongPath(float f)
	{
		float total = 0;
		for (int i = 1; i < path.Length; i++)
		{
			total += Distance(path[i - 1], path[i]);
		}
		float left = f * total;
		for (int i = 1; i < path.Length; i++)
		{
			float length = Distance(path[i - 1], path[i]);
			if (left <= length && length > 0)
			{
				return Between(path[i - 1], path[i], left / length);
			}
			left -= length;
		}
		return path[path.Length - 1];
	}

	static float Distance(Vector3 a, Vector3 b)
	{
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay)
		{
			return;
		}
		if (!running)
		{
			Begin();
		}
		float share = time <= 0 ? 1 : (elapsed - delay) / time;
		if (share >= 1 && args.ContainsKey("looptype"))
		{
			// A loop starts again from its start value; a pingpong turns back.
			elapsed -= time;
			share -= 1;
			forward = (string)args["looptype"] == "loop" || !forward;
		}
		if (share < 1)
		{
			Apply(share);
			return;
		}
		Apply(1);
		gameObject.Components.Remove(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
	}
}
