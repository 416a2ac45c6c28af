using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class StartUpTests : GameTest {
	[Fact]
	public void FirstLaunchStoresSoundOnOnceAndChangeSceneLoadsSceneOne() {
		Host.Start("Splash");
		Engine.Frame(Frame);
		Assert.True(MyUtils.GetBool(MyConstants.KEY_SOUND) && MyUtils.GetBool(MyConstants.SFX_KEY_SOUND));
		MyUtils.SetBool(MyConstants.KEY_SOUND, false);
		// The reload must keep the stored off, because the first-launch defaults are written only
		// once.
		Application.LoadLevel("Splash");
		Engine.Frame(Frame);
		Assert.False(MyUtils.GetBool(MyConstants.KEY_SOUND));
		Find<SplashManager>().ChangeScene();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SplashShowsTheLogoAfterTwoSecondsAndOneInterstitial() {
		Open("Splash");
		Engine.Run(1.9f);
		Assert.False(Get("Logo").activeSelf);
		Engine.Run(0.1f);
		// The logo shows at exactly 2 s and not at 1.9 s.
		Assert.True(Get("Logo").activeSelf && Get("UI").activeSelf);
		Get("Splash").SendMessage("callAds");
		Engine.Run(0.2f);
		Assert.Equal(0, Count("showInterstitial"));
		// callAds waits more than 0.2 s before showing the interstitial. It then shows and caches
		// it once each.
		Engine.Run(5f);
		Assert.Equal(1, Count("showInterstitial"));
		Assert.Equal(1, Count("cacheInterstitial"));
	}

	[Fact]
	public void ServicesSurviveSceneLoadsAndLaterCopiesDestroyThemselves() {
		Open("Splash");
		SoundController sound = SoundController._SC;
		Fade fade = Fade._Fade;
		Application.LoadLevel("MainMenu");
		// The new scene's own SoundController destroys itself, so the one from the splash stays
		// the only one.
		Assert.True(sound && SoundController._SC == sound && Get("SoundController") == null && Get("Splash") == null);
		// The Fade is a UI image under its canvas, so the scene's own Fade takes over.
		Assert.True(!fade && Fade._Fade == Get("Fade").GetComponent<Fade>());
	}

	[Fact]
	public void GetBoolIsTrueOnlyForOne() {
		// PlayerPrefs is static and shared across tests, so it is cleared here. Only a stored 1
		// reads as true, and 2 does not.
		PlayerPrefs.DeleteAll();
		Assert.False(MyUtils.GetBool("flag"));
		PlayerPrefs.SetInt("flag", 2);
		Assert.False(MyUtils.GetBool("flag"));
		MyUtils.SetBool("flag", true);
		Assert.True(MyUtils.GetBool("flag"));
	}
}

public class MainMenuTests : GameTest {
	static MainMenuScript Menu() {
		Open("MainMenu");
		return Find<MainMenuScript>();
	}

	[Fact]
	public void MenuOpensWithStoredSettingsAndPulsesPlay() {
		Host.Start("MainMenu");
		MyUtils.SetBool(MyConstants.KEY_SOUND, true);
		// Stored before any frame runs, so the menu starts with sound off and ads removed.
		PlayerPrefs.SetInt("SoundStatus", 0);
		PlayerPrefs.SetInt("AdsRemoved", 1);
		Engine.Run(2.9f);
		MainMenuScript menu = Find<MainMenuScript>();
		Assert.True(SoundController._SC._MainMenuBG.isPlaying && ConsoliPELDERIXUtills.bannerShown);
		Assert.Equal("sound_off", menu.sound.sprite.name);
		Assert.Equal("music_on", menu.music.sprite.name);
		Assert.Equal(Color.gray, menu.removeAds.GetComponent<Image>().color);
		Assert.False(menu.removeAds.GetComponent<Button>().enabled);
		GameObject play = Get("Play");
		// The pulse's TweenScale is on at 2.9 s and gone by 3.1 s. The button then widens to just
		// under 1.1 with no TweenScale attached, and a new one comes within 1.5 s.
		Assert.NotNull(play.GetComponent<TweenScale>());
		Engine.Run(0.2f);
		Assert.Null(play.GetComponent<TweenScale>());
		float widest = 0;
		for (int i = 0; i < 40; i++) {
			Engine.Frame(Frame);
			widest = Math.Max(widest, play.transform.localScale.x);
		}
		Assert.InRange(widest, 1.09f, 1.1f);
		Assert.Null(play.GetComponent<TweenScale>());
		Engine.Run(1.5f);
		Assert.NotNull(play.GetComponent<TweenScale>());
	}

	[Fact]
	public void PlayFadesShowsLoadingAndOpensTheSelectionScreenAtEightSeconds() {
		MainMenuScript menu = Menu();
		menu.PlayClicked();
		Assert.False(ConsoliPELDERIXUtills.bannerShown);
		Engine.Run(1f);
		Assert.True(Get("LoadingScreen").activeSelf);
		Engine.Run(2f);
		// Timeline: loading shows by 1 s and gameplay is logged by 3 s. The selection screen loads
		// at 8 s, since it is still the menu at 7.9 s.
		Assert.Equal(1, Count("GamePlay Started"));
		Engine.Run(4.9f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("SelectionScreen", Application.loadedLevelName);
		// The new scene's Fade starts on the frame after the load and clears the screen in 2 s.
		Engine.Run(2f + Frame);
		Image fade = Fade._Fade.GetComponent<Image>();
		// Once clear, the fade image is also disabled.
		Assert.True(fade.shownAlpha == 0 && !fade.enabled);
	}

	[Fact]
	public void SettingsButtonsFanOutToTheirPositionsAndBack() {
		MainMenuScript menu = Menu();
		Transform buttons = menu.settingsButtons.transform;
		menu.clickOnSettingsButton();
		Engine.Run(0.3f);
		// 0.3 s is enough for the fan-out tweens to land exactly on their slots. Folding back
		// returns the buttons to the parent and hides them.
		for (int i = 0; i < 3; i++) Near(menu.buttonsPosition[i].transform.position, buttons.GetChild(i).position);
		menu.clickOnSettingsButton();
		Engine.Run(0.3f);
		for (int i = 0; i < 3; i++) {
			Near(buttons.position, buttons.GetChild(i).position);
			Assert.False(buttons.GetChild(i).gameObject.activeSelf);
		}
	}

	[Fact]
	public void SoundAndMusicTogglesSwitchIconsFlagsAndTracks() {
		MainMenuScript menu = Menu();
		SoundController sound = SoundController._SC;
		menu.clickOnToggleSound();
		Assert.Equal("sound_off", menu.sound.sprite.name);
		// Turning sound off also stops the tap, and turning it back on plays the tap.
		Assert.False(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND) || sound._playTap.isPlaying);
		menu.clickOnToggleSound();
		Assert.Equal("sound_on", menu.sound.sprite.name);
		Assert.True(sound._playTap.isPlaying);
		menu.clickOnToggleMusic();
		Assert.Equal("music_off", menu.music.sprite.name);
		Assert.False(MyUtils.GetBool(MyConstants.KEY_SOUND) || sound._MainMenuBG.isPlaying);
		menu.clickOnToggleMusic();
		Assert.Equal("music_on", menu.music.sprite.name);
		// Music on restores the menu track, never the gameplay track.
		Assert.True(sound._MainMenuBG.isPlaying && !sound._bgMusic.isPlaying);
	}

	[Fact]
	public void SoundOffStaysOffWhenAnotherSoundControllerStarts() {
		Menu().clickOnToggleSound();
		Application.LoadLevel("MainMenu");
		Engine.Frame(Frame);
		MainMenuScript menu = Find<MainMenuScript>();
		// Opening the settings shows the icon the new menu read from the stored flag.
		menu.clickOnSettingsButton();
		Assert.Equal("sound_off", menu.sound.sprite.name);
		Assert.False(SoundController._SC._playTap.isPlaying);
	}

	[Fact]
	public void DialoguesSlideInAndOutAndEscapeOpensTheExitDialogue() {
		MainMenuScript menu = Menu();
		menu.clickOnAboutUsOrShop(Get("AboutDialogue"));
		Assert.True(Get("AboutPanel").activeSelf && !ConsoliPELDERIXUtills.bannerShown);
		Engine.Run(0.3f);
		Near(Vector3.zero, Get("AboutDialogue").transform.position);
		menu.clickOnCrossOfDialogues(Get("AboutDialogue"));
		Assert.True(ConsoliPELDERIXUtills.bannerShown);
		Engine.Run(0.3f);
		Assert.False(Get("AboutPanel").activeSelf);
		Input.Press(KeyCode.Escape);
		// Escape is held for six frames, yet the exit dialogue opens and its ad shows only once.
		for (int i = 0; i < 6; i++) Engine.Frame(Frame);
		Input.Release(KeyCode.Escape);
		Assert.Equal(1, Count("[Ads] showAd: 0"));
		Assert.Equal(1, Count("Exit Ad Shown"));
		Assert.True(Get("ExitPanel").activeSelf && !ConsoliPELDERIXUtills.bannerShown);
		Engine.Run(0.3f);
		Near(Vector3.zero, Get("ExitDialogue").transform.position);
		menu.clickOnPlayOn();
		Engine.Run(0.3f);
		Assert.True(!Get("ExitPanel").activeSelf && ConsoliPELDERIXUtills.bannerShown);
		menu.clickOnQuitButton();
		Assert.Contains("Quit", Engine.printed);
	}

	[Fact]
	public void LinkButtonsOpenTheirPages() {
		MainMenuScript menu = Menu();
		menu.RateClicked(null);
		menu.MoreClicked(null);
		menu.clickOnMoreApp();
		menu.clickOnLinkButtons("https://example.org/privacy");
		Engine.Run(0.3f);
		Assert.Equal(1, Count("[Ads] openRateApp"));
		// RateClicked goes through the ads service. MoreClicked and clickOnMoreApp both open the
		// developer page, hence 2.
		Assert.Equal(2, Count("OpenURL https://play.google.com/store/apps/dev?id="));
		Assert.Contains("OpenURL https://example.org/privacy", Engine.printed);
	}

	[Fact]
	public void RateDialogueButtonsRememberTheAnswerAndLetTimeRun() {
		MainMenuScript menu = Menu();
		GameObject rate = Get("RateDialogue");
		Get("RatePanel").SetActive(true);
		Time.timeScale = 0;
		// Not Now restores the time scale and leaves callRateDialogue at 0. Like and Don't Like
		// both store 1 before acting.
		menu.clickOnNotNow(rate);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("callRateDialogue"));
		Engine.Run(0.3f);
		Assert.False(Get("RatePanel").activeSelf);
		menu.clickOnDontLikeButton(rate);
		Assert.Equal(1, PlayerPrefs.GetInt("callRateDialogue"));
		Assert.Equal(1, Count("sendFeedbackEmail"));
		PlayerPrefs.SetInt("callRateDialogue", 0);
		menu.clickOnLikeButton(rate);
		Assert.Equal(1, PlayerPrefs.GetInt("callRateDialogue"));
		Assert.Equal(1, Count("openRateApp"));
	}

	[Fact]
	public void RemoveAdsIsRefusedUnpaidAndGreysTheButtonWhenPaid() {
		MainMenuScript menu = Menu();
		Button button = menu.removeAds.GetComponent<Button>();
		menu.clickOnRemoveAdsButton();
		// Unpaid purchases are refused, and a success for another SKU must not remove ads.
		menu.PurchaseSuccessful("com.example.other");
		Assert.True(button.enabled);
		Assert.False(PlayerPrefs.GetInt("AdsRemoved") == 1 || ConsoliPELDERIXUtills.adsRemoved);
		// With this set, the purchase stub answers paid, so the same click now succeeds.
		PELDERIXInAppPurchases.answersPaid = true;
		menu.clickOnRemoveAdsButton();
		Assert.False(button.enabled);
		Assert.Equal(Color.gray, menu.removeAds.GetComponent<Image>().color);
		Assert.True(PlayerPrefs.GetInt("AdsRemoved") == 1 && ConsoliPELDERIXUtills.adsRemoved);
		Application.LoadLevel("MainMenu");
		Engine.Frame(Frame);
		// The greyed button comes back after a reload from the stored AdsRemoved.
		Assert.False(Find<MainMenuScript>().removeAds.GetComponent<Button>().enabled);
	}

	[Fact]
	public void MenuAnimationsPlayInTheirOrder() {
		Menu();
		Func<string, Animation> clips = name => Get(name).GetComponent<Animation>();
		Find<MainMenuDoorsAnimation>().openDoorsAnimation();
		Assert.True(clips("DoorLeft").IsPlaying("DoorLeftAnimation") && clips("DoorRight").IsPlaying("DoorRightAnimation"));
		Assert.False(clips("MenuCharacter").IsPlaying("Character2Animation"));
		// The character starts 0.5 s after the doors open, and the doors close at 0.8 s along with
		// the ambulance clip.
		Engine.Run(0.5f);
		Assert.True(clips("MenuCharacter").IsPlaying("Character2Animation"));
		Assert.False(clips("DoorLeft").IsPlaying("LeftCloseAnimation"));
		Engine.Run(0.3f);
		Assert.True(clips("DoorLeft").IsPlaying("LeftCloseAnimation") && clips("DoorRight").IsPlaying("RightCloseAnimation"));
		Assert.True(clips("MenuAmbulance").IsPlaying("Ambulance3Animation"));
		Find<MainMenuCharacterAnimation>().showCharacter();
		Find<MainMenuAmbulanceAnimation>().showAmbulance();
		Assert.True(Get("MenuCharacter").activeSelf && clips("MenuCharacter").IsPlaying("characterAnimation"));
		Assert.True(Get("MenuAmbulance").activeSelf && clips("MenuAmbulance").IsPlaying("Ambulance2Animation"));
	}
}
