/*
 * Plays a one-time reveal when the character is clicked: it steps through the pixelated frames,
 * cross-fades the last one into the naked image, then calls ToolsManager.FirstTool to bring in the
 * tool tray. PointerClick fades with UI Image alpha and OnMouseDown fades with iTween, and both
 * clear the same tag, so only the first click of either kind runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CharacterGetNaked : MonoBehaviour {
	public GameObject[] pixelated;
	public GameObject naked;
	ToolsManager _toolsManager;
	public GameObject hand_hint;

	void Start () {
		_toolsManager = FindObjectOfType<ToolsManager>();
	}

	public void PointerClick() {
		// Clearing the tag makes this a one-shot: a second click, or the other handler, finds
		// Untagged and does nothing.
		if (gameObject.tag != "Untagged") {
			gameObject.tag = "Untagged";
			StartCoroutine(PixelatedAnimation_2());
		}
	}

	IEnumerator PixelatedAnimation_2() {
		hand_hint.SetActive(false);
		pixelated[0].SetActive(true);
		yield return new WaitForSeconds(0.3f);
		for(int i = 1; i<pixelated.Length; i++) {
			pixelated[i-1].SetActive(false);
			pixelated[i].SetActive(true);
			yield return new WaitForSeconds(0.3f);
		}

		// Index 4 is fixed here, so pixelated needs at least five entries. With exactly five,
		// frames show for 0.3 s each, which is 1.5 s before this fade starts.
		pixelated[4].GetComponent<Image>().CrossFadeAlpha(0, 1, false);
		naked.GetComponent<Image>().CrossFadeAlpha(0, 0, false);
		naked.SetActive(true);

		this.gameObject.GetComponent<Image>().CrossFadeAlpha(0, 1, false);

		naked.GetComponent<Image>().CrossFadeAlpha(1, 1, false);

		yield return new WaitForSeconds(1.1f);
		_toolsManager.FirstTool();

	}




	void OnMouseDown() {
		if (gameObject.tag != "Untagged") {
			gameObject.tag = "Untagged";
			StartCoroutine(PixelatedAnimation());
		}
	}

	IEnumerator PixelatedAnimation() {
		hand_hint.SetActive(false);
		pixelated[0].SetActive(true);
		yield return new WaitForSeconds(0.3f);
		for(int i = 1; i<pixelated.Length; i++) {
			pixelated[i-1].SetActive(false);
			pixelated[i].SetActive(true);
			yield return new WaitForSeconds(0.31f);
		}

		iTween.FadeTo(pixelated[4], iTween.Hash("alpha", 0, "time", 1, "islocal", true));
		iTween.FadeTo(naked, iTween.Hash("alpha", 0, "time", 0, "islocal", true));
		naked.SetActive(true);

		iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "time", 1, "islocal", true, "includechildren", false));

		iTween.FadeTo(naked, iTween.Hash("alpha", 1, "time", 1, "islocal", true));
		yield return new WaitForSeconds(1.1f);
		_toolsManager.FirstTool();

	}
}
