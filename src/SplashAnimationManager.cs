/*
 * Reveals the logo and UI two seconds after start. A separate routine polls once a second for an
 * interstitial and stops polling once it shows one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class SplashAnimationManager : MonoBehaviour {
	public GameObject logo;
	public GameObject ui;

	void Start(){
		StartCoroutine (AnimationE ());
	}

	IEnumerator AnimationE(){
		yield return new WaitForSeconds (2f);
		logo.SetActive (true);
		ui.SetActive (true);
	}

	void callAds(){
		InvokeRepeating ("callChartAds" , 0.1f , 1f);
	}

	void callChartAds(){
		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial(CBLocation.Default);
			print ("Chart");
			CancelInvoke ("callChartAds");
		} else {
			// No interstitial is ready yet, so one is requested here. The next tick, a second
			// later, checks again.
			Chartboost.cacheInterstitial (CBLocation.Default);
		}

	}
}
