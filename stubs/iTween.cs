// Replacement for the iTween tween library, written for this project from what its scripts call:
// a tween is a component on the object it moves, rotates or scales over game time, with its ease
// and loop type, in local or world space. Hash keys are read in any letter case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutElastic }

	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, MoveBy, Rotate, Scale }

	static readonly string[] axisKeys = { "x", "y", "z" };

	Kind kind;
	bool local, paused;
	readonly bool[] axes = new bool[3];
	float[] from, to, applied = new float[3];
	float duration, elapsed;
	EaseType ease;
	LoopType loop;
	string onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i].ToString ().ToLowerInvariant ()] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Move, false); }
	public static void MoveFrom (GameObject target, Hashtable args) { Launch (target, args, Kind.Move, true); }
	public static void MoveBy (GameObject target, Hashtable args) { Launch (target, args, Kind.MoveBy, false); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Rotate, false); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Scale, false); }

	public static void Pause (GameObject target)
	{
		foreach (iTween tween in On (target))
			tween.paused = true;
	}

	public static void Resume (GameObject target)
	{
		foreach (iTween tween in On (target))
			tween.paused = false;
	}

	public static void Stop (GameObject target)
	{
		foreach (iTween tween in On (target))
			tween.Finish ();
	}

	static List<iTween> On (GameObject target)
	{
		return target.components.OfType<iTween> ().Where (tween => !Engine.doomed.Contains (tween)).ToList ();
	}

	static void Launch (GameObject target, Hashtable args, Kind kind, bool reverse)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.local = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		float[] now = kind == Kind.MoveBy ? new float[3] : tween.Read ();
		float[] goal = (float[])now.Clone ();
		for (int i = 0; i < 3; i++)
			if (args.ContainsKey (axisKeys [i])) {
				tween.axes [i] = true;
				goal [i] = Convert.ToSingle (args [axisKeys [i]]);
			}
		tween.from = reverse ? goal : now;
		tween.to = reverse ? now : goal;
		// Keys not read here, such as delay, are ignored, whereas iTween waits out a delay before
		// starting.
		if (args.ContainsKey ("time"))
			tween.duration = Convert.ToSingle (args ["time"]);
		else if (args.ContainsKey ("speed"))
			tween.duration = (float)Math.Sqrt (Enumerable.Range (0, 3).Sum (i => Math.Pow (goal [i] - now [i], 2))) / Convert.ToSingle (args ["speed"]);
		else
			tween.duration = 1;
		// With no easetype the tween runs linear, whereas iTween's own default ease is
		// easeOutExpo.
		tween.ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear;
		tween.loop = args.ContainsKey ("looptype") ? (LoopType)args ["looptype"] : LoopType.none;
		tween.onComplete = args ["oncomplete"] as string;
		tween.onCompleteTarget = args ["oncompletetarget"] as GameObject ?? target;
		if (reverse)
			tween.Apply (0);
	}

	void Update ()
	{
		if (paused)
			return;
		elapsed += Time.deltaTime;
		float t = duration > 0 ? elapsed / duration : 1;
		if (loop == LoopType.loop) {
			t %= 1;
		} else if (loop == LoopType.pingPong) {
			t %= 2;
			if (t > 1)
				t = 2 - t;
		} else if (elapsed >= duration - 0.0001f) {
			Apply (1);
			Finish ();
			if (onComplete != null)
				onCompleteTarget.SendMessage (onComplete);
			return;
		}
		Apply (t);
	}

	void Finish ()
	{
		paused = true;
		Destroy (this);
	}

	Vector3 Current ()
	{
		switch (kind) {
		case Kind.Rotate:
			return transform.eulerAngles;
		case Kind.Scale:
			return transform.localScale;
		default:
			return local ? transform.localPosition : transform.position;
		}
	}

	float[] Read ()
	{
		Vector3 v = Current ();
		return new[] { v.x, v.y, v.z };
	}

	void Apply (float t)
	{
		float e = Ease (t);
		float[] value = Read ();
		for (int i = 0; i < 3; i++) {
			if (!axes [i])
				continue;
			float target = from [i] + (to [i] - from [i]) * e;
			if (kind == Kind.MoveBy) {
				value [i] += target - applied [i];
				applied [i] = target;
			} else {
				value [i] = target;
			}
		}
		Vector3 result = new Vector3 (value [0], value [1], value [2]);
		switch (kind) {
		case Kind.Rotate:
			transform.eulerAngles = result;
			break;
		case Kind.Scale:
			transform.localScale = result;
			break;
		default:
			if (local)
				transform.localPosition = result;
			else
				transform.position = result;
			break;
		}
	}

	float Ease (float t)
	{
		if (ease == EaseType.linear || t <= 0 || t >= 1)
			return t;
		// easeOutElastic: overshoots the end and settles on it in decaying swings.
		return (float)(Math.Pow (2, -10 * t) * Math.Sin ((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
	}
}
