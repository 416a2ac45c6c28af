/*
 * Drives the main menu. On start it restores the sound, music and remove-ads button states from
 * saved preferences, shows the banner and begins a repeating pulse on the play button. Button
 * handlers play a tap sound and then do one of several things: slide the settings buttons out and
 * back with LeanTween, slide dialogues between two fixed positions, open store or rate pages, or
 * run a timed fade and loading sequence into the selection scene. The remove-ads purchase reports
 * back through this object's purchase callbacks, which save the result for later starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour ,IGSSInAppPurchases {
	[SerializeField]
	private GameObject play  ;

	public GameObject LoadingScreen;
	public GameObject removeAds;
	Fade  _Fade;

	// Use this for initialization
	void Start () {
		StartCoroutine (DestroyPlayTween ());
		_Fade = FindObjectOfType<Fade> ();
		SoundController._SC.PlayMainMenuMusic ();

		// A missing SoundStatus key counts as on. Index 0 of each sprite array is the "on" image
		// and index 1 the "off" image, matching the toggle handlers below.
		if (PlayerPrefs.GetInt ("SoundStatus", 1) == 1)
		{
			sound.sprite = soundImages[0];
		}
		else
		{
			sound.sprite = soundImages[1];
		}

		if (MyUtils.GetBool (MyConstants.KEY_SOUND))
		{
			music.sprite = musicImages[0];
		}
		else
		{
			music.sprite = musicImages[1];
		}

		// PurchaseSuccessful writes AdsRemoved as 1, so after a purchase the button stays grayed
		// and disabled on every later start.
		if (PlayerPrefs.GetInt ("AdsRemoved", 0) == 1) {
			removeAds.GetComponent<Image> ().color = Color.gray;
			removeAds.GetComponent<Button> ().enabled = false;

		} else {
			removeAds.GetComponent<Button> ().enabled = true;
		}

		ConsoliPELDERIXUtills.logScreen ("Banner shown");
		ConsoliPELDERIXUtills.showBanner ();
	}


	//Destroy tween scale component after it tween 3 step.
	IEnumerator DestroyPlayTween(){
		yield return new WaitForSeconds (3f);
		// The initial TweenScale has to be removed. Later cycles add a fresh one and fetch it with
		// GetComponent, which would otherwise find this old one first.
		Destroy (play.GetComponent<TweenScale> ());
		InvokeRepeating ("PlayScalingPingPongStart" , 0.2f , 2f);
	}

	/// <summary>
	/// scaling animation starts.
	/// </summary>
	public void PlayScalingPingPongStart(){
		StartCoroutine ("PlayScalingPingPong" , this.play.gameObject);
	}


	/// <summary>
	/// Playing the scaling from 1 to 1.1
	/// </summary>
	IEnumerator PlayScalingPingPong(GameObject image){
		// Each cycle adds a tween that scales from 1 to 1.1 and back in 0.1-second legs. It runs
		// for 0.4 seconds, about four legs, then is disabled and removed, so the next cycle two
		// seconds later starts from a new component.
		yield return new WaitForSeconds (0.01f);
		image.AddComponent<TweenScale> ();
		image.GetComponent<TweenScale> ().from = new Vector2 (1, 1);
		image.GetComponent<TweenScale> ().to = new Vector2 (1.1f, 1.1f);
		image.GetComponent<TweenScale> ().duration = 0.1f;
		image.GetComponent<TweenScale> ().style = UITweener.Style.PingPong;
		image.GetComponent<TweenScale> ().enabled = true;
		yield return new WaitForSeconds (0.4f);
		image.GetComponent<TweenScale> ().enabled = false;
		Destroy (image.GetComponent<TweenScale> ());
	}


	//Play Launched
	public void PlayClicked(){
		SoundController._SC.PlayButtonTapSound ();
		ConsoliPELDERIXUtills.hideBanner ();
		StartCoroutine (ChangeScene());
	}

	/// <summary>
	/// It changes the scene.
	/// </summary>
	IEnumerator ChangeScene(){
		// Timeline after the click: fade at 0, loading screen at 1 second, log at 3, fade-in at 7
		// and the scene load at 8.
		Fade._Fade.FadeInFadeOut ();
		yield return new WaitForSeconds (1f);
		LoadingScreen.SetActive (true);
		yield return new WaitForSeconds (2f);
		ConsoliPELDERIXUtills.logScreen ("GamePlay Started");
		yield return new WaitForSeconds (4f);
		Fade._Fade.FadeIn ();
		yield return new WaitForSeconds (1f);
		SceneManager.LoadScene ("SelectionScreen");

	}




	//Rate Button Launched
	public void RateClicked(GameObject image){
		SoundController._SC.PlayButtonTapSound ();
		StartCoroutine ("RateClickedDelay");
	}

	IEnumerator RateClickedDelay(){
		yield return new WaitForSeconds (0.3f);
		ConsoliPELDERIXUtills.logScreen ("Rate Button Clicked");
			ConsoliPELDERIXUtills.openRateApp ();
	}

	//More Button Launched
	public void MoreClicked(GameObject image){
		SoundController._SC.PlayButtonTapSound ();
		StartCoroutine ("MoreClickedDelay");
	}

	IEnumerator MoreClickedDelay(){
		yield return new WaitForSeconds (0.3f);
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
	}



	public void PrivacyClick(){
	}




	[Header("GameObjects")]
	public GameObject settingsButtons;
	public GameObject exitDialogue;
	public GameObject[] buttonsPosition;
	public GameObject[] dialoguePositions;
	public GameObject shopDialogue;
	[Header("UI Stuff")]
	public Image sound;
	public Image music;
	public Sprite[] soundImages;
	public Sprite[] musicImages;
	public int shopCounter;
	[Header("Other Variables")]
	public bool toggleSettings;

	public void clickOnSettingsButton(){
        SoundController._SC.PlayButtonTap();
        // When the menu is closed, each child of settingsButtons is activated and slid over 0.3
        // seconds to the buttonsPosition entry with the same index. That array needs at least as
        // many entries as there are children.
        if (toggleSettings == false) {
			toggleSettings = true;
			SoundController._SC.PlayPopupWooshSound();
			for (int i = 0; i < settingsButtons.transform.childCount; i++) {
				settingsButtons.transform.GetChild (i).gameObject.SetActive (true);
				LeanTween.move (settingsButtons.transform.GetChild (i).gameObject,
					buttonsPosition [i].transform.position, 0.3f);
			}
		} else {
			moveButtonsBack ();
		}
	}

	/// <summary>
	/// Slides every child back to the parent's position. The visible ones are deactivated after 0.3
	/// seconds, the same length as the tween, so they vanish as they arrive. The sound, music,
	/// dialogue and more-apps handlers call this to collapse the menu.
	/// </summary>
	void moveButtonsBack(){
		SoundController._SC.PlayButtonTap ();
		SoundController._SC.PlayPopupWooshSound ();
		toggleSettings = false;
		for (int i = 0; i < settingsButtons.transform.childCount; i++) {
			LeanTween.move (settingsButtons.transform.GetChild (i).gameObject,
				settingsButtons.transform.position, 0.3f);
			if (settingsButtons.transform.GetChild (i).gameObject.activeSelf) {
				StartCoroutine (doOffObjects (settingsButtons.transform.GetChild (i).gameObject));
			}

		}
	}
		
	public void clickOnToggleSound(){
		// Flips the saved SoundStatus and the sound-effects state together.
		if (PlayerPrefs.GetInt ("SoundStatus", 1) == 1)
		{
			PlayerPrefs.SetInt ("SoundStatus", 0);
			sound.sprite = soundImages[1];
			SoundController._SC.DisableSFXsound ();
		}
		else
		{
			PlayerPrefs.SetInt ("SoundStatus", 1);
			sound.sprite = soundImages[0];
			SoundController._SC.EnableSFXsound ();
		}
		SoundController._SC.PlayButtonTap ();
		moveButtonsBack ();
	}

	public void clickOnToggleMusic(){
		SoundController._SC.PlayButtonTap ();
		// Music uses a saved bool separate from the effects flag. Turning it off stops both the
		// background and the main menu tracks.
		if (MyUtils.GetBool (MyConstants.KEY_SOUND))
		{
			music.sprite = musicImages[1];
			SoundController._SC.StopBgMusic ();
			SoundController._SC.StopMainMenuMusic ();
			MyUtils.SetBool (MyConstants.KEY_SOUND, false);
		}
		else if (!MyUtils.GetBool (MyConstants.KEY_SOUND))
		{
			music.sprite = musicImages[0];
			MyUtils.SetBool (MyConstants.KEY_SOUND, true);
			// When music is turned back on, the loaded scene's name picks the track: the menu
			// track in the selection and main menu scenes, the gameplay track anywhere else.
			if(Application.loadedLevelName == "SelectionScreen" || Application.loadedLevelName == "MainMenu")
			{
				SoundController._SC.PlayMainMenuMusic ();
			}
			else
			{
				SoundController._SC.PlayBgMusic ();
			}
		}
		moveButtonsBack ();
	}

	public void clickOnAboutUsOrShop(GameObject dialogue){
		ConsoliPELDERIXUtills.hideBanner ();
		SoundController._SC.PlayButtonTap();
		SoundController._SC.PlayPopupWooshSound ();
		dialogue.transform.parent.gameObject.SetActive (true);
		// dialoguePositions[0] is the on-screen spot and [1] the off-screen spot. The parent is
		// activated before the slide-in so the dialogue is visible while it moves.
		LeanTween.move (dialogue, dialoguePositions [0].transform.position, 0.3f);
		moveButtonsBack ();
	}

	public void clickOnCrossOfDialogues(GameObject dialogue){
		// The banner returns only while this menu object is active.
		if (this.gameObject.activeSelf) {
			ConsoliPELDERIXUtills.showBanner ();
		}
		SoundController._SC.PlayButtonTap();
		SoundController._SC.PlayPopupWooshSound ();
		// The parent is deactivated only after the 0.3-second slide-out completes, so the exit
		// motion stays visible.
		LeanTween.move (dialogue, dialoguePositions [1].transform.position, 0.3f).setOnComplete (() => {
			dialogue.transform.parent.gameObject.SetActive (false);
		});
	}


	public void clickOnLinkButtons(string link){
		SoundController._SC.PlayButtonTap();
		Application.OpenURL (link);
	}




	IEnumerator doOffObjects(GameObject button){
		yield return new WaitForSeconds (0.3f);
		button.SetActive (false);
	}


	void Update(){
		// Each Escape press shows ad placement 0, hides the banner and slides the exit dialogue
		// in. clickOnPlayOn reverses this and brings the banner back.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SoundController._SC.PlayButtonTap();
			ConsoliPELDERIXUtills.showAd (0);
			ConsoliPELDERIXUtills.logScreen ("Exit Ad Shown");
			ConsoliPELDERIXUtills.logScreen ("Banner hide, exit dialogue shown");
			ConsoliPELDERIXUtills.hideBanner ();
			exitDialogue.transform.parent.gameObject.SetActive (true);
			LeanTween.move (exitDialogue, dialoguePositions [0].transform.position, 0.3f);
		}
	}

	public void clickOnMoreApp(){
		ConsoliPELDERIXUtills.logScreen ("Click On More App buttons");
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		moveButtonsBack ();
	}

	public void clickOnPlayOn(){
		SoundController._SC.PlayButtonTap ();
		LeanTween.move (exitDialogue, dialoguePositions [1].transform.position, 0.3f).setOnComplete (() => {
			exitDialogue.transform.parent.gameObject.SetActive (false);
			ConsoliPELDERIXUtills.logScreen ("BAnner shown, exit dialogue hide");
			ConsoliPELDERIXUtills.showBanner ();
		});
	}

	public void clickOnQuitButton(){
		SoundController._SC.PlayButtonTap ();
		Application.Quit ();
	}


	public void commonThingsOnRateDialogue(string text , GameObject dialogue){
		// Restores a time scale of 1 before closing the rate dialogue the same way its cross
		// button does.
		Time.timeScale = 1f;
		ConsoliPELDERIXUtills.logScreen (text);
		SoundController._SC.PlayButtonTap ();
		clickOnCrossOfDialogues (dialogue);
	}

	public void clickOnLikeButton(GameObject dialogue){
		// The like and don't-like handlers both save callRateDialogue as 1; Not Now leaves it as
		// it was.
		PlayerPrefs.SetInt ("callRateDialogue" , 1);
		commonThingsOnRateDialogue ("Like Button Pressed from Rate Dialogue" , dialogue);
		ConsoliPELDERIXUtills.openRateApp ();
	}

	public void clickOnDontLikeButton(GameObject dialogue){
		PlayerPrefs.SetInt ("callRateDialogue" , 1);
		commonThingsOnRateDialogue ("Don't Like Button Pressed from Rate Dialogue" , dialogue);
		ConsoliPELDERIXUtills.sendFeedbackEmail ();
	}

	public void clickOnNotNow(GameObject dialogue){
		commonThingsOnRateDialogue ("Not Now Button Pressed from Rate Dialogue" , dialogue);
	}
	public void clickOnRemoveAdsButton(){
		SoundController._SC.PlayButtonTapSound ();
		ConsoliPELDERIXUtills.logScreen ("Remove Ads button Clicked");
		// Passing this object makes it the receiver of PurchaseSuccessful or PurchaseFailed for
		// this SKU.
		PELDERIXInAppPurchases.PurchaseItem (MyConstants.removeAds, this);
	}

	public void PurchaseSuccessful (string sku)
	{
		// Only the remove-ads SKU is handled here. It saves AdsRemoved, calls the ad helper's
		// removeAds and disables the button at once, matching what Start does on later launches.
		if (sku.Equals (MyConstants.removeAds)) {
			ConsoliPELDERIXUtills.logScreen ("Ads Remove");
			PlayerPrefs.SetInt ("AdsRemoved", 1);
			ConsoliPELDERIXUtills.removeAds ();
			removeAds.GetComponent<Image> ().color = Color.gray;
			removeAds.GetComponent<Button> ().enabled = false;
		}
	}

	public void PurchaseFailed (string sku)
	{
	}
}
