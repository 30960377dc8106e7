// Stand-in for iTween, the tweening library src/ uses: Hash and the tween calls it makes. Values move
// linearly over "time" after "delay", on scaled time unless "ignoretimescale"; pingPong loops run
// back and forth for good, and "oncomplete" is sent to "oncompletetarget" (default: the tweened
// object) when a tween ends. Keys are case-insensitive; numbers may be int, float or double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every tween is a plain object in one static list that the static Update steps, unlike iTween,
/// which adds a component to the tweened object. The easetype key is never read, where iTween would
/// apply the named curve.
/// </summary>
public class iTween
{
	public enum EaseType { linear, easeOutCirc, easeOutElastic, easeOutBack, easeInBack, easeInOutSine, easeInOutBack }
	public enum LoopType { none, loop, pingPong }

	enum Kind { position, scale, rotation, alpha }
	enum Mode { to, from, by, punch }

	internal static List<iTween> tweens = new List<iTween>();
	GameObject target;
	Dictionary<string, object> args = new Dictionary<string, object>();
	Kind kind;
	Mode mode;
	float elapsed;
	bool started;
	Vector3 start, end;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, Kind.position, Mode.to); }
	public static void MoveFrom(GameObject target, Hashtable args) { Add(target, args, Kind.position, Mode.from); }
	public static void MoveBy(GameObject target, Hashtable args) { Add(target, args, Kind.position, Mode.by); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, args, Kind.scale, Mode.to); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Add(target, args, Kind.scale, Mode.from); }
	public static void RotateFrom(GameObject target, Hashtable args) { Add(target, args, Kind.rotation, Mode.from); }
	public static void PunchScale(GameObject target, Hashtable args) { Add(target, args, Kind.scale, Mode.punch); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, args, Kind.alpha, Mode.to); }
	public static void FadeFrom(GameObject target, Hashtable args) { Add(target, args, Kind.alpha, Mode.from); }
	public static void Stop(GameObject target) { tweens.RemoveAll(t => t.target == target); }

	static void Add(GameObject target, Hashtable args, Kind kind, Mode mode)
	{
		iTween tween = new iTween { target = target, kind = kind, mode = mode };
		foreach (DictionaryEntry e in args)
			tween.args[e.Key.ToString().ToLower()] = e.Value;
		tweens.Add(tween);
	}

	float Number(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }
	bool Local { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Value {
		get {
			switch (kind) {
			case Kind.position: return Local ? target.transform.localPosition : target.transform.position;
			case Kind.scale: return target.transform.localScale;
			case Kind.rotation: return target.transform.eulerAngles;
			}
			Renderer r = target.GetComponentInChildren<Renderer>();
			Image i = target.GetComponentInChildren<Image>();
			Text t = target.GetComponentInChildren<Text>();
			return new Vector3(r ? r.material.color.a : i ? i.color.a : t ? t.color.a : 1, 0, 0);
		}
		set {
			if (kind == Kind.position && Local)
				target.transform.localPosition = value;
			else if (kind == Kind.position)
				target.transform.position = value;
			else if (kind == Kind.scale)
				target.transform.localScale = value;
			else if (kind == Kind.rotation)
				target.transform.eulerAngles = value;
			else
				Fade(value.x);
		}
	}

	void Fade(float alpha)
	{
		foreach (Renderer r in target.GetComponentsInChildren<Renderer>())
			r.material.color = new Color(r.material.color.r, r.material.color.g, r.material.color.b, alpha);
		foreach (Image i in target.GetComponentsInChildren<Image>())
			i.color = new Color(i.color.r, i.color.g, i.color.b, alpha);
		foreach (Text t in target.GetComponentsInChildren<Text>())
			t.color = new Color(t.color.r, t.color.g, t.color.b, alpha);
	}

	// The tween's values are taken when it starts, after its delay, as iTween does.
	void Begin()
	{
		started = true;
		start = Value;
		Vector3 given = mode == Mode.by || mode == Mode.punch ? Vector3.zero : start;
		if (args.ContainsKey(kind.ToString()))
			given = (Vector3)args[kind.ToString()];
		if (kind == Kind.alpha)
			given.x = Number("a", given.x);
		else {
			given.x = Number("x", given.x);
			given.y = Number("y", given.y);
			given.z = Number("z", given.z);
		}
		end = mode == Mode.by || mode == Mode.punch ? start + given : given;
		if (mode == Mode.from) {
			end = start;
			start = given;
		}
	}

	void Step()
	{
		float delay = Number("delay", 0), time = Number("time", 1);
		elapsed += args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"] ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!started)
			Begin();
		float t = time > 0 ? Math.Min((elapsed - delay) / time, 1) : 1;
		// Punch here is one sine swell out to end and back, unlike iTween's punch, which shakes
		// with a decaying oscillation.
		Value = mode == Mode.punch ? start + (end - start) * (float)Math.Sin(Math.PI * t) : Vector3.Lerp(start, end, t);
		if (t < 1)
			return;
		string loop = args.ContainsKey("looptype") ? args["looptype"].ToString().ToLower() : "none";
		if (loop != "none") {
			if (loop == "pingpong") {
				Vector3 back = start;
				start = end;
				end = back;
			}
			elapsed = delay;
			return;
		}
		tweens.Remove(this);
		if (args.ContainsKey("oncomplete"))
			((args.ContainsKey("oncompletetarget") ? args["oncompletetarget"] as GameObject : null) ?? target).SendMessage(args["oncomplete"].ToString());
	}

	internal static void Update()
	{
		foreach (iTween tween in tweens.ToArray()) {
			if (!tween.target)
				tweens.Remove(tween);
			else if (tween.target.activeInHierarchy && tweens.Contains(tween))
				tween.Step();
		}
	}
}
