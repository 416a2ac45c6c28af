// Stand-in for NGUI's tween components (UITweener, TweenScale, TweenPosition, TweenRotation; asset
// store, no registry serves it), written from how the game's scripts use them. While enabled, each
// frame moves the factor by deltaTime / duration and applies Lerp(from, to, factor).
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public enum Style { Once, Loop, PingPong }

	public Vector3 from, to;
	public float duration = 1f;
	public Style style;
	float factor;
	int direction = 1;

	public void PlayForward() {
		direction = 1;
		enabled = true;
	}

	public void PlayReverse() {
		direction = -1;
		enabled = true;
	}

	internal override void Tick() {
		if (!enabled) return;
		factor += direction * Time.deltaTime / duration;
		if (factor > 1 || factor < 0) {
			if (style == Style.Loop) factor -= direction;
			else if (style == Style.PingPong) {
				factor = factor > 1 ? 2 - factor : -factor;
				direction = -direction;
			}
			else {
				factor = Mathf.Clamp01(factor);
				enabled = false;
			}
		}
		Apply(Vector3.Lerp(from, to, factor));
	}

	protected abstract void Apply(Vector3 value);
}

public class TweenScale : UITweener {
	protected override void Apply(Vector3 value) { transform.localScale = value; }
}

public class TweenPosition : UITweener {
	protected override void Apply(Vector3 value) { transform.localPosition = value; }
}

public class TweenRotation : UITweener {
	protected override void Apply(Vector3 value) { transform.localEulerAngles = value; }
}
