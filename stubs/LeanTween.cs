// Stand-in for the LeanTween plug-in (asset store; no registry serves it), written from how
// MainMenuScript calls it: move an object's world position over a time, then run an action.
using System;
using UnityEngine;

public class LTDescr {
	internal Action onComplete;

	public LTDescr setOnComplete(Action onComplete) {
		this.onComplete = onComplete;
		return this;
	}
}

public static class LeanTween {
	public static LTDescr move(GameObject gameObject, Vector3 to, float time) {
		LTDescr descr = new LTDescr();
		Vector3 from = gameObject.transform.position;
		double start = Engine.now;
		Engine.tweens.Add(() => {
			if (!gameObject) return false;
			float t = time <= 0 ? 1 : Mathf.Clamp01((float)((Engine.now - start + Engine.Slack) / time));
			gameObject.transform.position = t < 1 ? Vector3.Lerp(from, to, t) : to;
			if (t < 1) return true;
			descr.onComplete?.Invoke();
			return false;
		});
		return descr;
	}
}
