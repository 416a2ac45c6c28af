using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class SoundAndFadeTests : GameTest {
	[Fact]
	public void EffectsFollowTheSfxFlagAndMusicTracksNeverOverlap() {
		Open("MainMenu");
		SoundController sound = SoundController._SC;
		sound.PlayHeartBeat();
		sound.DisableSFXsound();
		sound.PlayStitchesSound();
		// Disabling effects stops only new ones, so the heartbeat started before keeps playing.
		Assert.True(sound._heartbeat.isPlaying && !sound._stitchesSound.isPlaying);
		sound.StopHeartBeat();
		Assert.False(sound._heartbeat.isPlaying);
		sound.PlayBgMusic();
		// The gameplay and menu tracks exclude each other, and the ambulance sound comes only with
		// the menu track.
		Assert.True(sound._bgMusic.isPlaying && !sound._MainMenuBG.isPlaying && !sound._Ambulance.isPlaying);
		sound.PlayMainMenuMusic();
		Assert.True(sound._MainMenuBG.isPlaying && sound._Ambulance.isPlaying && !sound._bgMusic.isPlaying);
		sound.DisableBgMusic();
		sound.PlayBgMusic();
		// With music disabled the stored flag is off, so PlayBgMusic plays nothing.
		Assert.False(sound._bgMusic.isPlaying || sound._MainMenuBG.isPlaying || MyUtils.GetBool(MyConstants.KEY_SOUND));
	}

	[Fact]
	public void FadeClearsTheScreenAtLoadAndFadesInOutAndBoth() {
		Open("MainMenu");
		Image image = Fade._Fade.GetComponent<Image>();
		Engine.Run(1f);
		// The opening fade runs from 1 to 0 over 2 s, so it is about halfway at 1 s.
		Assert.InRange(image.shownAlpha, 0.45f, 0.55f);
		Engine.Run(1f);
		Assert.True(image.shownAlpha == 0 && !image.enabled);
		Fade._Fade.FadeIn();
		Engine.Run(1f);
		Assert.True(image.shownAlpha == 1 && image.enabled);
		Fade._Fade.FadeOut();
		Engine.Run(1f);
		Assert.True(image.shownAlpha == 0 && !image.enabled);
		Fade._Fade.FadeInFadeOut();
		Engine.Run(1f);
		Assert.True(image.shownAlpha == 1 && image.enabled);
		// FadeInFadeOut reaches 1 after 1 s and then clears in about 1 s more; the extra 0.1 s is
		// slack.
		Engine.Run(1.1f);
		Assert.True(image.shownAlpha == 0 && !image.enabled);
	}

	[Fact]
	public void FadeSPFadesOutAtStartAndInAndOutOnRequest() {
		Open("Eye");
		SpriteRenderer sprite = Get("FadeSP").GetComponent<SpriteRenderer>();
		Engine.Run(1f);
		Assert.Equal(0, sprite.color.a);
		FadeSP._fade.FadeInFadeOut();
		Engine.Run(1f);
		Assert.Equal(1, sprite.color.a);
		Engine.Run(1.2f);
		Assert.Equal(0, sprite.color.a);
	}
}

public class SelectionTests : GameTest {
	/// <summary>
	/// Stored before any frame runs, so the screen starts as for a returning player.
	/// </summary>
	static void Visit(int gameplay, bool allPlayed) {
		Host.Start("SelectionScreen");
		MyUtils.SetBool(MyConstants.IS_PLAYED_ONCE, true);
		MyUtils.SetBool(MyConstants.ALL_GP_PLAYED, allPlayed);
		MyUtils.SetInt(MyConstants.GAMEPLAY_NO, gameplay);
	}

	[Fact]
	public void FirstVisitBringsPatientZeroByAmbulanceWithFlashingLights() {
		Open("SelectionScreen");
		SpriteRenderer light1 = Get("DoorLight1").GetComponent<SpriteRenderer>(), ambulanceLight = Get("AmbulanceLight").GetComponent<SpriteRenderer>();
		float dimmest = 1;
		int flashes = 0;
		// 96 frames are 1.6 s, long enough for the door light to dim below 0.3 and the ambulance
		// light to toggle at least four times.
		for (int i = 0; i < 96; i++) {
			bool on = ambulanceLight.enabled;
			Engine.Frame(Frame);
			if (ambulanceLight.enabled != on) flashes++;
			dimmest = System.Math.Min(dimmest, light1.color.a);
		}
		Assert.True(dimmest < 0.3f && flashes >= 4 && Get("DoorLight2").GetComponent<SpriteRenderer>().enabled);
		Near(new Vector3(-3, 0, 0), At("DoorLeft"));
		Near(new Vector3(3, 0, 0), At("DoorRight"));
		Engine.Run(0.9f);
		Assert.True(Get("AmbulanceOpen").GetComponent<SpriteRenderer>().enabled && !Get("Ambulance").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Get("Wheel0").GetComponent<TweenRotation>().enabled);
		Assert.True(Get("Patient0").activeSelf && !Get("Patient1").activeSelf);
		Engine.Run(0.6f);
		Near(Vector3.one, Get("Stretcher").transform.localScale);
		// The ambulance stands at x 0 at 2.5 s and has driven off to x 10 by 4.8 s.
		Assert.Equal(0, At("Ambulance").x, 2);
		Engine.Run(2.3f);
		Assert.Equal(10, At("Ambulance").x, 2);
	}

	[Fact]
	public void LaterVisitCountsDownWithThePlayedPatientsThenCallsTheNext() {
		Visit(2, false);
		Engine.Run(1.6f);
		TextMesh timer = Find<SelectionAnimation>().timerText;
		// The countdown shows 59 at 1.6 s and ends by 60.1 s, switching its font.
		Assert.Equal("59", timer.text);
		Assert.Equal("Fonts/DS-DIGIT", timer.font.name);
		// With GAMEPLAY_NO 2, bar item 1 shows and item 2 does not.
		Assert.True(Get("BarItem1").activeSelf && !Get("BarItem2").activeSelf);
		Assert.Equal(7, At("SideBar").x, 2);
		Engine.Run(58.5f);
		Assert.Equal("NEXT PATIENT", timer.text);
		Assert.Equal("Fonts/CREWNIVERSE_FONT", timer.font.name);
		Assert.False(Get("BarItem0").GetComponent<Button>().enabled);
		Engine.Run(3.5f);
		Assert.Equal(12, At("SideBar").x, 2);
		Assert.True(Get("Patient2").activeSelf);
	}

	[Fact]
	public void AllPlayedBringsARandomPatientWhosePopupTheStretcherOpens() {
		Visit(7, true);
		// The stretcher's script starts before the animation picks the patient.
		Find<SelectionAnimation>().enabled = false;
		Engine.Frame(Frame);
		Find<SelectionAnimation>().enabled = true;
		Engine.Run(1f);
		int patient = MyUtils.GetInt(MyConstants.GAMEPLAY_NO);
		// Random.Range excludes its upper bound, so the patient is 0 to 6.
		Assert.InRange(patient, 0, 6);
		for (int i = 0; i < 7; i++) Assert.True(Get("BarItem" + i).activeSelf);
		Engine.Run(63f);
		Assert.True(Get("Patient" + patient).activeSelf);
		Get("Stretcher").SendMessage("OnMouseUp");
		Assert.True(Get("Popup" + patient).activeSelf);
	}

	[Fact]
	public void SecToStringShowsTheTwoLargestUnits() {
		Assert.Equal("45", SelectionAnimation.SecToString(45));
		Assert.Equal("1M 5S", SelectionAnimation.SecToString(65));
		// 65 is 1M 5S and 3725 is 1H 2M, with its 5 s dropped. A zero seconds part leaves a
		// trailing space, and a negative value stays plain seconds.
		Assert.Equal("2M ", SelectionAnimation.SecToString(120));
		Assert.Equal("1H 2M", SelectionAnimation.SecToString(3725));
		Assert.Equal("1D 1H", SelectionAnimation.SecToString(90000));
		Assert.Equal("-5", SelectionAnimation.SecToString(-5));
	}

	[Fact]
	public void StretcherTapPopsThePatientsPopupAndClosingStopsThePulse() {
		Host.Start("SelectionScreen");
		MyUtils.SetInt(MyConstants.GAMEPLAY_NO, 3);
		Engine.Run(4f);
		Get("Stretcher").SendMessage("OnMouseUp");
		Engine.Run(0.5f);
		// The popup pops to 0.83 and shrinks back to zero after closing.
		Near(new Vector3(0.83f, 0.83f, 0.83f), Get("Popup3").transform.localScale);
		Engine.Run(1.6f);
		Assert.NotNull(Get("PopupPlay3").GetComponent<TweenScale>());
		Engine.Run(0.4f);
		Find<SelectionManager>().ClosePopup(3);
		Engine.Run(3f);
		Near(Vector3.zero, Get("Popup3").transform.localScale);
		Assert.Null(Get("PopupPlay3").GetComponent<TweenScale>());
		Find<SelectionManager>().LoadSpecificGP(5);
		Engine.Run(0.5f);
		Near(new Vector3(0.83f, 0.83f, 0.83f), Get("Popup5").transform.localScale);
	}

	[Fact]
	public void PlayLoadsTheChosenTreatmentAndTheRatePopupComesOnceTreated() {
		Visit(1, false);
		Engine.Run(2.9f);
		Assert.False(Get("RatePanel").activeSelf);
		Engine.Run(0.4f);
		// The rate popup comes between 2.9 s and 3.3 s for a player whose answer is not stored.
		Assert.True(Get("RatePanel").activeSelf);
		Find<SelectionManager>().PlayClicked(2);
		Engine.Run(1f);
		Assert.True(Get("SelectionLoading").activeSelf);
		Engine.Run(2f);
		Assert.Equal(1, Count("[Ads] showAd: 2"));
		Engine.Run(5f);
		// Treatment 2 loads the Knee scene 8 s after Play.
		Assert.Equal("Knee", Application.loadedLevelName);
		Visit(1, false);
		// A stored answer of 1 keeps the rate popup from coming again.
		PlayerPrefs.SetInt("callRateDialogue", 1);
		Engine.Run(3.5f);
		Assert.False(Get("RatePanel").activeSelf);
	}
}
