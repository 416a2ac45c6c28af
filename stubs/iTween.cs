// Stand-in for the iTween plug-in (asset store; no registry serves it), written from how the game's
// scripts call it. Each call adds an iTween to the target; after its delay it reads the start value,
// eases to the target over its time, sets the target exactly at the end and removes itself.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack, easeInBack, easeOutElastic }

	string kind;
	Hashtable args;
	double created;
	float delay, time;
	EaseType ease;
	bool running;
	Vector3 from, to;
	List<SpriteRenderer> renderers;
	List<float> alphas;
	float alphaTo;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	static void Launch(GameObject target, string kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.created = Engine.now;
		tween.delay = Number("delay", 0, args);
		tween.time = Number("time", 1, args);
		object ease = args["easetype"];
		tween.ease = ease is string name ? (EaseType)Enum.Parse(typeof(EaseType), name) : ease is EaseType type ? type : EaseType.linear;
	}

	static float Number(string key, float absent, Hashtable args) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : absent;
	}

	bool Flag(string key, bool absent) { return args.ContainsKey(key) ? (bool)args[key] : absent; }

	internal override void Tick() {
		if (!enabled) return;
		double elapsed = Engine.now - created - delay + Engine.Slack;
		if (!running) {
			if (elapsed < 0) return;
			Begin();
		}
		float t = time <= 0 ? 1 : Mathf.Clamp01((float)(elapsed / time));
		Apply(t >= 1, Ease(ease, t));
		if (t >= 1) Destroy(this);
	}

	void Begin() {
		running = true;
		// A newer tween of the same kind on the same object takes over from one still running.
		foreach (Component other in gameObject.parts.ToArray()) {
			if (other is iTween tween && tween != this && tween.running && tween.kind == kind) Destroy(tween);
		}
		if (kind == "fade") {
			renderers = new List<SpriteRenderer>();
			Collect(transform, Flag("includechildren", true));
			alphas = renderers.ConvertAll(r => r.color.a);
			alphaTo = Number("alpha", Number("a", 0, args), args);
			return;
		}
		from = Current();
		to = from;
		string whole = kind == "move" ? "position" : kind == "scale" ? "scale" : null;
		if (whole != null && args.ContainsKey(whole)) to = (Vector3)args[whole];
		if (args.ContainsKey("x")) to.x = Number("x", 0, args);
		if (args.ContainsKey("y")) to.y = Number("y", 0, args);
		if (args.ContainsKey("z")) to.z = Number("z", 0, args);
	}

	void Collect(Transform t, bool children) {
		SpriteRenderer r = t.GetComponent<SpriteRenderer>();
		if (r != null) renderers.Add(r);
		for (int i = 0; children && i < t.childCount; i++) Collect(t.GetChild(i), true);
	}

	Vector3 Current() {
		if (kind == "rotate") return transform.localEulerAngles;
		if (kind == "scale") return transform.localScale;
		return Flag("islocal", false) ? transform.localPosition : transform.position;
	}

	void Apply(bool end, float e) {
		Vector3 value = end ? to : from + (to - from) * e;
		if (kind == "fade") {
			for (int i = 0; i < renderers.Count; i++) {
				Color c = renderers[i].color;
				c.a = end ? alphaTo : alphas[i] + (alphaTo - alphas[i]) * e;
				renderers[i].color = c;
			}
		}
		else if (kind == "rotate") transform.localEulerAngles = value;
		else if (kind == "scale") transform.localScale = value;
		else if (Flag("islocal", false)) transform.localPosition = value;
		else transform.position = value;
	}

	// The curves: t from 0 to 1 gives the share of the way, which the back and elastic ones overshoot.
	static float Ease(EaseType type, float t) {
		const float back = 1.70158f;
		switch (type) {
			case EaseType.easeInBack:
				return t * t * ((back + 1) * t - back);
			case EaseType.easeOutBack:
				t -= 1;
				return t * t * ((back + 1) * t + back) + 1;
			case EaseType.easeOutElastic:
				return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
			default:
				return t;
		}
	}
}
