/*
 * Swaps which scene root is active behind a full-screen fade. Each coroutine starts a fade and
 * waits 1 s so the swap happens while the screen is covered, then toggles CharaterScene, ZoomScene
 * and ZoomScene2. The variants with a delay parameter use FadeSP and are started by name with a
 * float, as ForcepCollision_Blood does for SwitchToZoomScene_2; the others use Fade.
 */
using UnityEngine;
using System.Collections;

public class SwitchScene : MonoBehaviour {
	public GameObject CharaterScene;
	public GameObject ZoomScene;
	public GameObject ZoomScene2;
	MoveTool _moveTool;

	ToolsManager _toolsManager;

	void Start () {
		_moveTool   = FindObjectOfType<MoveTool>();
		_toolsManager = FindObjectOfType<ToolsManager>();
	}

	public void SwitchtoZoom() {
		StartCoroutine(SwitchToZoom_E());
	}

	public IEnumerator SwitchToZoom_E() {
		// GameObject.Find only returns active objects, so hand_hint must still be active here.
		GameObject.Find("hand_hint").SetActive(false);
		Fade._Fade.FadeInFadeOut();
		yield return new WaitForSeconds(1);
		CharaterScene.SetActive(false);
		ZoomScene.SetActive(true);
		// EnableTool is started by name on the ToolsManager once ZoomScene is active.
		_toolsManager.StartCoroutine("EnableTool");
	}

	public IEnumerator SwitchToChar_E() {
		Fade._Fade.FadeInFadeOut();
		yield return new WaitForSeconds(1);
		CharaterScene.SetActive(true);
		ZoomScene.SetActive(false);
	}

	public IEnumerator SwitchToZoomScene(float delay) {
		yield return new WaitForSeconds(delay);
		FadeSP._fade.FadeInFadeOut();
		yield return new WaitForSeconds(1);
		CharaterScene.SetActive(false);
		ZoomScene.SetActive(true);
	}

	public IEnumerator SwitchToCharScene(float delay) {
		yield return new WaitForSeconds(delay);
		FadeSP._fade.FadeInFadeOut();
		yield return new WaitForSeconds(1);
		CharaterScene.SetActive(true);
		ZoomScene.SetActive(false);
	}

	public IEnumerator SwitchToZoomScene_2(float delay) {
		yield return new WaitForSeconds(delay);
		FadeSP._fade.FadeInFadeOut();
		yield return new WaitForSeconds(1);
		// This goes from the first zoom view to the second; SwitchToCharScene_2 reverses it.
		ZoomScene.SetActive(false);
		ZoomScene2.SetActive(true);
	}

	public IEnumerator SwitchToCharScene_2(float delay) {
		yield return new WaitForSeconds(delay);
		FadeSP._fade.FadeInFadeOut();
		yield return new WaitForSeconds(1);
		ZoomScene2.SetActive(false);
		CharaterScene.SetActive(true);
	}
}
