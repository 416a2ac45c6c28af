using UnityEngine;
using System;

/// <summary>
/// Button handlers for the ad and purchase wrappers; implementing IGSSInAppPurchases lets this
/// object receive purchase results.
/// </summary>
public class exampleScript : MonoBehaviour , IGSSInAppPurchases {

	/// <summary>
	/// This method is called when the app starts.
	/// </summary>
	// Use this for initialization
	void Start () {
		// Subscribes for Rewarded Ad Event.
		ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoAdCompleted;
	}

	// Unsubscribes when this object goes with its scene, so only live samples get the callback.
	void OnDestroy () {
		ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoAdCompleted;
	}

	// For IAP Purchasing
	public void purchaseIAppItem(){
		// This object is passed as the listener, so PurchaseSuccessful or PurchaseFailed below
		// gets the result for this SKU.
		PELDERIXInAppPurchases.PurchaseItem("com.pelderix.policesniperguard.unlockallguns",this);
	}
	bool purchaseSuccess;

	// On Pressing Button , 
	//it show the banner ad.
	public void showBanner(){

		Debug.Log("Showing Banner.");
		ConsoliPELDERIXUtills.showBanner();

	}

	// On pressing button , it hides the banner.
	public void hideBanner(){
		Debug.Log("Hiding Banner.");
		ConsoliPELDERIXUtills.hideBanner();
	}

	// On pressing button , it show the Exit Ad.
	public void showExitAd(){

		ConsoliPELDERIXUtills.showExitAd();
		ConsoliPELDERIXUtills.logScreen("showExitAd");
	}

	// On pressing button , it show the Rewarded Video.
	// This method must be used , What event you want to get Reward for.
	public void showRewardedVideo(){
		ConsoliPELDERIXUtills.showRewardedVideo();
	}

	// On pressing button , it show the Pause Ad.
	public void showPauseAd(){

		// The number picks the placement: this class uses 1 for main menu, 2 for gameplay and 3
		// for pause, and MainMenuScript passes 0 for the exit ad.
		ConsoliPELDERIXUtills.showAd(3);

	}

	// On pressing button , it show the Game Play Ad.
	public void showGamePlayAd(){


		ConsoliPELDERIXUtills.showAd(2);

	}

	// On pressing button , it show the Main Menu Ad.
	public void showMainMenu(){


		ConsoliPELDERIXUtills.showAd(1);

	}

	public void logEvent(){
		ConsoliPELDERIXUtills.logScreen("testScene");
	}


	// On pressing button , it open the Feedback mail dialogue.
	public void sendFeedbackEmail(){

		ConsoliPELDERIXUtills.sendFeedbackEmail();

	}

	// It open the rate link/rates app on play store.
	public void rateApp()
	{
        ConsoliPELDERIXUtills.openRateApp();
	}

	// It show Achievements.
	public void showAcievements()
	{
        GoogleGameCenter.showAcievements();
	}

	// It show leaderboard.
	public void showLeaderboard()
	{
        GoogleGameCenter.showLeaderboard(String.Empty);
	}

	// On pressing button , it will show panel view options of (Exit,Pause,MainMenu,GamePlay,Off) - (0to4).
	public void showPanelView(){
		ConsoliPELDERIXUtills.showPanelView(4);
	}

	// Called when the purchase is successful.
	public void PurchaseSuccessful(string sku)
	{
		purchaseSuccess = true;
		Debug.Log("Purchase Success with SKU::" + sku);
	}

	// Called when the purchase fails or is cancelled.
	public void PurchaseFailed(string sku)
	{
		Debug.Log("Purchase Cancelled with SKU::" + sku);
	}

	// On Rewarded Ad Shown / Read to be Shown , this callback is called.
	public void onRewardedVideoAdCompleted () {
		// Fires for every completed rewarded video while subscribed, not only for ones started by
		// showRewardedVideo, so grant the reward with that in mind.
		Debug.Log("Rewarded Video Ad Shown...User shall be reawarded Here.");

	}

	public void signinSuccess(){
		Debug.Log("Google Game Center SIgned in Success Client.");
	}

	public void signinFail(){
		Debug.Log("Google Game Center SIgned in FAIL Client.");
	}

}
