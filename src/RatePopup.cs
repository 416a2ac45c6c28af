using UnityEngine;

/// <summary>
/// Opens the rate dialogue on the selection screen once a patient was treated, unless the player
/// already answered it. Its buttons are MainMenuScript's rate dialogue buttons, which close it.
/// </summary>
public class RatePopup : MonoBehaviour {

	public static RatePopup _instance;
	public GameObject rateDialogue;
	public GameObject openPosition;

	void Awake () {
		_instance = this;
	}

	// Invoked by SelectionManager; Like and Don't Like store callRateDialogue as 1.
	void ShowRatePopup () {
		if (PlayerPrefs.GetInt ("callRateDialogue", 0) != 1) {
			rateDialogue.transform.parent.gameObject.SetActive (true);
			LeanTween.move (rateDialogue, openPosition.transform.position, 0.3f);
		}
	}
}
