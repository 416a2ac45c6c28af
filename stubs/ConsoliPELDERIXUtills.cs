// Stand-in for the ad and analytics wrapper SDK (ConsoliPELDERIXUtills, ConsoliAds). Ad services are
// not rebuilt: each call prints what it was asked with its argument, and after removeAds banners and
// ads are no longer shown. A rewarded video counts as watched at once.
using System;
using UnityEngine;

public static class ConsoliPELDERIXUtills {
	public static bool bannerShown { get; private set; }
	public static bool adsRemoved { get; private set; }

	public static void logScreen(string text) { Debug.Log("[Ads] logScreen: " + text); }

	public static void showBanner() {
		bannerShown = !adsRemoved;
		Debug.Log("[Ads] showBanner" + Removed());
	}

	public static void hideBanner() {
		bannerShown = false;
		Debug.Log("[Ads] hideBanner");
	}

	public static void showAd(int placement) { Debug.Log("[Ads] showAd: " + placement + Removed()); }
	public static void showExitAd() { Debug.Log("[Ads] showExitAd" + Removed()); }

	public static void showRewardedVideo() {
		Debug.Log("[Ads] showRewardedVideo");
		ConsoliAds.Completed();
	}

	public static void showPanelView(int view) { Debug.Log("[Ads] showPanelView: " + view); }
	public static void openRateApp() { Debug.Log("[Ads] openRateApp"); }
	public static void sendFeedbackEmail() { Debug.Log("[Ads] sendFeedbackEmail"); }

	public static void removeAds() {
		adsRemoved = true;
		bannerShown = false;
		Debug.Log("[Ads] removeAds");
	}

	static string Removed() { return adsRemoved ? " (not shown: ads removed)" : ""; }

	internal static void Reset() {
		bannerShown = false;
		adsRemoved = false;
	}
}

public static class ConsoliAds {
	public static event Action onRewardedVideoAdCompletedEvent;

	internal static void Completed() { onRewardedVideoAdCompletedEvent?.Invoke(); }
	internal static void Reset() { onRewardedVideoAdCompletedEvent = null; }
}
