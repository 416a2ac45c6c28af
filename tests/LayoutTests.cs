using UnityEngine;
using Xunit;
using static Host;

public class LayoutTests : GameTest {
	static GameObject Sprite(string name, float width, float height) {
		GameObject made = Make(name);
		made.AddComponent<SpriteRenderer>().sprite = new Sprite { bounds = { size = new Vector3(width, height, 0) } };
		return made;
	}

	[Fact]
	public void BackgroundStretchesToFillTheScreenAndRRefits() {
		Open("Eye");
		GameObject background = Sprite("Background", 10, 5), bare = Make("Bare");
		background.AddComponent<BgScaleToScreenSize>();
		bare.AddComponent<BgScaleToScreenSize>();
		bare.transform.localScale = new Vector3(2, 2, 2);
		Engine.Frame(Frame);
		// Camera size 5 at 1920×1080 spans 17.778×10, so a 10×5 sprite scales by 1.778 and 2. At
		// 1080×1080 the span is 10 wide, which gives 1.
		Near(new Vector3(1.778f, 2, 1), background.transform.localScale);
		// An object without a SpriteRenderer keeps the scale it was given.
		Near(new Vector3(2, 2, 2), bare.transform.localScale);
		Screen.width = 1080;
		PressR();
		Near(new Vector3(1, 2, 1), background.transform.localScale);
	}

	[Fact]
	public void WidthFitsTheScreenKeepingTheAspectAndStoresResizeDiff() {
		Open("Eye");
		GameObject tray = Sprite("WideTray", 10, 2);
		tray.AddComponent<ScaleWidthToScreenWidth>();
		Engine.Frame(Frame);
		// 17.778/10 = 1.778 on both axes, keeping the aspect. RESIZE_DIFF is 1 − 1.778 = −0.778,
		// and it becomes 0 once the scale is 1.
		Near(new Vector3(1.778f, 1.778f, 0), tray.transform.localScale);
		Assert.Equal(-0.778f, MyConstants.RESIZE_DIFF, 3);
		Screen.width = 1080;
		PressR();
		Near(new Vector3(1, 1, 0), tray.transform.localScale);
		Assert.Equal(0, MyConstants.RESIZE_DIFF, 3);
	}

	[Fact]
	public void AnchorsPutObjectsOnTheirViewportPointsAndRReapplies() {
		Open("Eye");
		// In enum order the anchors are bottom-left, bottom-right, top-left, top-right,
		// bottom-centre, top-centre, middle-left, middle-right and centre.
		float[] x = { 0, 1, 0, 1, 0.5f, 0.5f, 0, 1, 0.5f }, y = { 0, 0, 1, 1, 0, 1, 0.5f, 0.5f, 0.5f };
		MySetAnchor[] anchors = new MySetAnchor[9];
		for (int i = 0; i < 9; i++) {
			anchors[i] = Make("Anchor" + i).AddComponent<MySetAnchor>();
			anchors[i]._MyAnchorPoint = (MySetAnchor.MyAnchorPoint)i;
		}
		Engine.Frame(Frame);
		for (int i = 0; i < 9; i++) Near(new Vector3((x[i] - 0.5f) * 17.778f, (y[i] - 0.5f) * 10, 0), anchors[i].transform.position);
		anchors[0].transform.position = Vector3.zero;
		PressR();
		// The anchor is moved away first, so the position can only come back through the reapply
		// on R.
		Near(new Vector3(-8.889f, -5, 0), anchors[0].transform.position);
	}

	[Fact]
	public void LookAtMouseEasesTowardTheMouseNoFurtherThanMaxDistance() {
		Open("Eye");
		GameObject eye = Make("Pupil");
		// On the camera's near plane, where the mouse ray starts.
		eye.transform.position = new Vector3(1, 1, -9.7f);
		LookAtMouse look = eye.AddComponent<LookAtMouse>();
		look.mainCamera = Camera.main;
		look.maxDistance = 0.5f;
		Input.mousePosition = ScreenPoint(new Vector3(3, 1, 0));
		Engine.Frame(Frame);
		// The mouse is 2 away, so the target is clamped to 0.5 off. One frame covers 5/60 of the
		// way: 1 + 0.5·5/60 ≈ 1.042.
		Assert.Equal(1 + 0.5f * 5 / 60, eye.transform.position.x, 3);
		Engine.Run(3f);
		Near(new Vector3(1.5f, 1, -9.7f), eye.transform.position);
	}
}

public class SdkSampleTests : GameTest {
	[Fact]
	public void SampleButtonsReachTheServicesAndAPurchaseIsAnsweredUnpaid() {
		Open("Eye");
		exampleScript sample = Make("Sample").AddComponent<exampleScript>();
		Engine.Frame(Frame);
		sample.showBanner();
		Assert.True(ConsoliPELDERIXUtills.bannerShown);
		sample.hideBanner();
		Assert.False(ConsoliPELDERIXUtills.bannerShown);
		sample.showExitAd();
		sample.showPauseAd();
		sample.showGamePlayAd();
		sample.showMainMenu();
		sample.showRewardedVideo();
		sample.logEvent();
		sample.sendFeedbackEmail();
		sample.rateApp();
		sample.showAcievements();
		sample.showLeaderboard();
		sample.showPanelView();
		sample.purchaseIAppItem();
		foreach (string line in new[] { "[Ads] showExitAd", "[Ads] showAd: 3", "[Ads] showAd: 2", "[Ads] showAd: 1",
			"Rewarded Video Ad Shown...User shall be reawarded Here.", "[Ads] logScreen: testScene", "[Ads] sendFeedbackEmail",
			"[Ads] openRateApp", "[GameCenter] showAcievements", "[GameCenter] showLeaderboard: ", "[Ads] showPanelView: 4",
			"Purchase Cancelled with SKU::com.pelderix.policesniperguard.unlockallguns" }) {
			Assert.Contains(line, Engine.printed);
		}
		// After the scene is loaded again only its new sample hears a rewarded video.
		Application.LoadLevel("Eye");
		Make("Sample").AddComponent<exampleScript>();
		Engine.Frame(Frame);
		ConsoliPELDERIXUtills.showRewardedVideo();
		// One line comes from the first sample's call before the load and one from the new sample.
		// A third would mean the replaced sample still hears it.
		Assert.Equal(2, Count("Rewarded Video Ad Shown"));
	}
}
