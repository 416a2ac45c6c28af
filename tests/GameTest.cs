using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens a screen the way the example does and reads what the player would see.</summary>
public abstract class GameTest {
	protected const float Frame = 1f / 60;

	/// <summary>A player with music and sound on, as the splash stores them, at that screen.</summary>
	protected static void Open(string scene) {
		Host.Start(scene);
		MyUtils.SetBool(MyConstants.KEY_SOUND, true);
		MyUtils.SetBool(MyConstants.SFX_KEY_SOUND, true);
		Engine.Frame(Frame);
	}

	protected static void PressR() {
		Input.Press(KeyCode.R);
		Engine.Frame(Frame);
		Input.Release(KeyCode.R);
	}

	protected static int Count(string part) { return Engine.printed.FindAll(line => line.Contains(part)).Count; }
	protected static Vector3 At(string name) { return Host.Get(name).transform.localPosition; }

	protected static void Near(Vector3 expected, Vector3 actual) {
		Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", was " + actual);
	}
}
