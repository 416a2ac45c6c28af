/*
 * Drives the treatment scenes through the test Host and checks, step by step in simulated time,
 * how each treatment behaves: the character undresses, the tool tray slides in and pulses each
 * tool, tools are dragged and returned, and a finished round shows WellDone. Each test opens a
 * scene, adds the components the case needs to named objects, fires mouse or trigger messages by
 * name, and advances the clock with Engine.Run. Checks happen between runs, so the run lengths
 * work as timing thresholds: an assertion placed between two runs pins a state change inside that
 * window. Static helpers such as Sticks, Knife, Forceps and Needle build shared rigs, and most of
 * them end with BringTools so the first tool can already be dragged.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class TreatmentTests : GameTest {
	/// <summary>
	/// Looked up again on every access, so it finds the manager of whichever scene is open at that
	/// moment, including after a scene is loaded partway through a test.
	/// </summary>
	static ToolsManager Tools { get { return Find<ToolsManager>(); } }

	/// <summary>The tray slides in with its first tool, pulsed and ready to drag.</summary>
	static void BringTools() {
		Tools.FirstTool();
		// The tray test below sees the first tool still untagged at 1.25 s and draggable by 1.35
		// s, so 1.4 s clears that threshold with a margin.
		Engine.Run(1.4f);
	}

	static SwitchScene Views() {
		SwitchScene views = Make("Views").AddComponent<SwitchScene>();
		views.CharaterScene = Get("Character");
		// The final false argument leaves both zoom views hidden. The blood forceps test switches
		// Zoom on by hand before it can check that Zoom is switched off again.
		views.ZoomScene = Make("Zoom", null, 0, 0, false);
		views.ZoomScene2 = Make("Zoom2", null, 0, 0, false);
		return views;
	}

	/// <summary>The stick on the tray, then a StickDrag under each flap (flap/holder/stick).</summary>
	static GameObject[] Sticks() {
		GameObject tray = Tool("Stick");
		Tool("Next");
		string[] flaps = { "tissue_left", "tissue_right" };
		GameObject[] sticks = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// The loop gives each flap the x position 2*i-1, so the left flap starts at -1 and the
			// right at 1. The stick is the grandchild of the flap, with a holder between them.
			GameObject stick = sticks[i] = Make(flaps[i] + "Stick", Make(flaps[i] + "Holder", Make(flaps[i], null, 2 * i - 1, 0)));
			stick.tag = "MoveToolTag";
			stick.AddComponent<SpriteRenderer>();
			stick.AddComponent<BoxCollider2D>();
			StickDrag drag = stick.AddComponent<StickDrag>();
			drag.tray_stick = tray;
			drag.moving_tool = Get("StickMoving");
		}
		BringTools();
		return sticks;
	}

	[Fact]
	public void TappingTheCharacterUndressesItAndBringsTheFirstTool() {
		Open("Asthma");
		Get("Character").SendMessage("OnMouseDown");
		// A tap untags the character, so it cannot be tapped again, hides the hint and starts the
		// first pixelated frame.
		Assert.True(Get("Character").tag == "Untagged" && !Get("CharacterHint").activeSelf && Get("Pixelated0").activeSelf);
		Engine.Run(0.45f);
		Assert.True(!Get("Pixelated0").activeSelf && Get("Pixelated1").activeSelf);
		Engine.Run(1.15f);
		Assert.True(Get("Naked").activeSelf && !Get("Cotton").activeSelf);
		// The three runs add up to 0.45 + 1.15 + 1.8 = 3.4 s, which is the single run the UI
		// variant below uses to reach the same final state.
		Engine.Run(1.8f);
		Assert.Equal(1, Get("Naked").GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(0, Get("Character").GetComponent<SpriteRenderer>().color.a);
		Assert.True(Get("Cotton").activeSelf && Get("Tray").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(0, At("Tray").x, 2);
	}

	[Fact]
	public void UiCharacterUndressesOnPointerClickAndTheTrayComesWithToolZero() {
		Open("Asthma");
		// With Image components added, the same undress sequence is driven by PointerClick and is
		// checked through shownAlpha instead of SpriteRenderer colour.
		foreach (string name in new[] { "Character", "Pixelated4", "Naked" }) Get(name).AddComponent<Image>();
		Get("Character").SendMessage("PointerClick");
		Engine.Run(3.4f);
		Assert.Equal(1, Get("Naked").GetComponent<Image>().shownAlpha);
		Assert.Equal(0, Get("Character").GetComponent<Image>().shownAlpha);
		Assert.True(Get("Cotton").activeSelf);
		Assert.Equal(0, At("Tray").x, 2);
	}

	[Fact]
	public void TrayPulsesEachToolBeforeItCanBeDraggedAndEndsWithWellDone() {
		Open("Asthma");
		// Marking the only tool as a scene switcher makes ToolOut reveal Zoomed after the tray has
		// left, rather than bringing another tool.
		Tool("Zoomed").AddComponent<MoveTool>().isSwitchScene = true;
		Tools.FirstTool();
		Engine.Run(1.25f);
		Assert.True(Get("Cotton").tag == "Untagged" && Get("Cotton").GetComponent<TweenScale>() != null);
		Engine.Run(0.1f);
		// Between 1.25 s and 1.35 s the pulse tween is removed and the tool becomes draggable, in
		// that order.
		Assert.True(Get("Cotton").tag == "MoveToolTag" && Get("Cotton").GetComponent<TweenScale>() == null);
		Tools.ToolOut();
		Engine.Run(1.9f);
		// After 1.9 s the tray has reached x = 8 while Zoomed is still hidden. The reveal lands in
		// the next 0.2 s.
		Assert.Equal(8, At("Tray").x, 2);
		Assert.False(Get("Zoomed").activeSelf);
		Engine.Run(0.2f);
		Assert.True(Get("Zoomed").activeSelf && !Get("Cotton").activeSelf);
		Tools.GameplayEnd();
		Engine.Run(2.6f);
		Assert.Equal(0, At("WellDone").y, 2);
		Assert.True(SoundController._SC._goodJob.isPlaying);
	}

	[Fact]
	public void ToolIsPickedUpEnlargedDraggedAndReturnedOnRelease() {
		Open("Asthma");
		BringTools();
		// With a resize difference of 0.2, the picked-up copy is expected at scale 1 + 0.2 = 1.2
		// on x and y, and back at 1 after release.
		MyConstants.RESIZE_DIFF = 0.2f;
		GameObject cotton = Get("Cotton"), moving = Get("CottonMoving");
		cotton.SendMessage("OnMouseDown");
		Assert.True(moving.activeSelf && Get("CottonHint").activeSelf);
		// While the moving copy is shown, the tray tool's sprite and collider are both off, so it
		// can neither be seen twice nor be picked up again.
		Assert.False(cotton.GetComponent<SpriteRenderer>().enabled || cotton.GetComponent<BoxCollider2D>().enabled);
		Near(new Vector3(1.2f, 1.2f, 0), moving.transform.localScale);
		Input.mousePosition = ScreenPoint(new Vector3(2, 1, 0));
		cotton.SendMessage("OnMouseDrag");
		Near(new Vector3(2, 1, 0), cotton.transform.position);
		cotton.SendMessage("OnMouseUp");
		Engine.Run(0.25f);
		Near(Vector3.zero, At("Cotton"));
		// Within 0.25 s the tool is back at the origin and its iTween component is gone, which
		// shows the return tween has finished.
		Assert.Null(cotton.GetComponent<iTween>());
		Near(Vector3.one, moving.transform.localScale);
		Assert.True(!moving.activeSelf && !Get("CottonHint").activeSelf);
		Assert.True(cotton.GetComponent<SpriteRenderer>().enabled && cotton.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void ToolBackBringsTheNextToolButEndsTheRoundAfterTheLast() {
		Open("Asthma");
		Tool("Second").AddComponent<MoveTool>().isLastTool = true;
		BringTools();
		// Set explicitly so that the first ToolBack advances to the next tool instead of ending
		// the round.
		Get("Cotton").GetComponent<MoveTool>().isLastTool = false;
		Get("Cotton").GetComponent<MoveTool>().StartCoroutine("ToolBack", 0f);
		Engine.Run(2.6f);
		Assert.True(Tools.tool_no == 1 && Get("Second").activeSelf);
		Get("Second").GetComponent<MoveTool>().StartCoroutine("ToolBack", 0f);
		Engine.Run(3.1f);
		// ToolBack on the last tool leaves tool_no at 1 and brings WellDone down to y = 0 instead.
		Assert.Equal(1, Tools.tool_no);
		Assert.Equal(0, At("WellDone").y, 2);
	}

	[Fact]
	public void UiToolMovesThroughItsPublicMethodsAndItsToolBackBringsTheNext() {
		Open("Eye");
		GameObject tool = Tool("UiTool"), moving = Get("UiToolMoving");
		Tool("Next");
		tool.AddComponent<Image>();
		MoveTool_2 move = tool.AddComponent<MoveTool_2>();
		move.hints = new[] { Make("UiHint", null, 0, 0, false) };
		BringTools();
		MyConstants.RESIZE_DIFF = 0.2f;
		// MoveTool_2 is driven through direct calls to its public handlers rather than by
		// SendMessage, and it toggles an Image instead of a SpriteRenderer.
		move.OnMouseDown();
		Assert.True(moving.activeSelf && Get("UiHint").activeSelf && !tool.GetComponent<Image>().enabled);
		Near(new Vector3(1.2f, 1.2f, 0), moving.transform.localScale);
		Input.mousePosition = ScreenPoint(new Vector3(-2, 1, 0));
		move.OnMouseDrag();
		Near(new Vector3(-2, 1, 0), tool.transform.position);
		move.OnMouseUp();
		Engine.Run(0.25f);
		Near(Vector3.zero, At("UiTool"));
		Assert.True(!moving.activeSelf && !Get("UiHint").activeSelf && tool.GetComponent<Image>().enabled);
		move.StartCoroutine("ToolBack", 0f);
		Engine.Run(0.25f);
		Assert.Equal(1, Tools.tool_no);
	}

	[Fact]
	public void CottonFadesASpotCountsItOnceCleanAndAllCleanEndsTheRound() {
		Open("Asthma");
		BringTools();
		GameObject cotton = Get("Cotton");
		BoxCollider2D dirt = Get("Dirt1").GetComponent<BoxCollider2D>();
		// Ten hits take the spot's alpha below zero without counting it. The count changes only on
		// the eleventh hit, which also disables the collider, so later hits cannot count the spot
		// again.
		for (int i = 0; i < 10; i++) cotton.SendMessage("OnTriggerEnter2D", dirt);
		Assert.True(dirt.GetComponent<SpriteRenderer>().color.a < 0 && dirt.enabled);
		Assert.Equal(0, cotton.GetComponent<Cotton>().current_collision);
		cotton.SendMessage("OnTriggerEnter2D", dirt);
		Assert.Equal(1, cotton.GetComponent<Cotton>().current_collision);
		Assert.False(dirt.enabled || Get("Dirt1Sprite").activeSelf);
		// The finish particles are reparented under the spot that was just cleaned, so they play
		// where the spot was.
		Assert.True(Tools.FinishParticles.isPlaying && Tools.FinishParticles.transform.parent == dirt.transform);
		Assert.Equal("MoveToolTag", cotton.tag);
		// Cleaning the second spot by dragging finishes the spot set: the cotton is untagged at
		// once, and WellDone arrives within 3.3 s.
		Drag(cotton, cotton, Get("Dirt2"));
		Assert.Equal("Untagged", cotton.tag);
		Engine.Run(3.3f);
		Assert.Equal(0, At("WellDone").y, 2);
	}

	static GameObject Knife(string scene) {
		Open(scene);
		// The slot is spawned untagged at the origin, and the knife's hint is created as its
		// child. The tests check that the hint is hidden once the knife lands.
		GameObject knife = Tool("Knife"), slot = Spot("KnifeCollider", "Untagged", 0, 0);
		Tool("Next");
		Make("KnifeHint", slot);
		knife.AddComponent<MoveTool>().hints = new GameObject[0];
		knife.AddComponent<Knife>();
		DragKnife blade = Get("KnifeMoving").AddComponent<DragKnife>();
		blade.cut = Make("Cut");
		blade.cut.transform.localScale = new Vector3(1, 0, 1);
		BringTools();
		Drag(knife, knife, slot);
		Engine.Run(0.1f);
		// Starting high at y = 900 and sending one drag gives the blade its starting point.
		// DragDown then measures the cut from there in one-unit steps.
		Input.mousePosition = new Vector3(0, 900, 0);
		blade.gameObject.SendMessage("OnMouseDrag");
		return blade.gameObject;
	}

	static void DragDown(GameObject blade, int steps) {
		for (int i = 0; i < steps; i++) {
			// Each step lowers the pointer by one screen unit and reports a drag, so the step
			// count equals the distance the knife has been dragged down.
			Input.mousePosition = Input.mousePosition - new Vector3(0, 1, 0);
			blade.SendMessage("OnMouseDrag");
		}
	}

	[Fact]
	public void KnifeSnapsIntoItsSlotAndAFullCutDownSendsItBack() {
		GameObject blade = Knife("Eye");
		Assert.Same(Get("KnifeCollider").transform, blade.transform.parent);
		Near(new Vector3(0.77f, -1.05f, 0), blade.transform.localPosition);
		Near(new Vector3(0, 1, 0), At("Knife"));
		Assert.True(blade.tag == "MoveToolTag" && Get("Knife").tag == "Untagged" && !Get("KnifeHint").activeSelf);
		// Seventy-six one-unit steps leave the cut unfinished and the blade still draggable. The
		// seventy-seventh finishes it, and the blade is untagged.
		DragDown(blade, 76);
		Assert.Equal("MoveToolTag", blade.tag);
		DragDown(blade, 1);
		Assert.Equal("Untagged", blade.tag);
		Engine.Run(0.6f);
		Assert.Equal(1, Tools.tool_no);
		Assert.True(Get("Knife").GetComponent<SpriteRenderer>().enabled && !blade.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void KnifeCutsInSmallerStepsInBloodCount() {
		foreach (string scene in new[] { "Eye", "BloodCount" }) {
			DragDown(Knife(scene), 10);
			// After the same ten steps the cut's y scale is 0.13 in Eye but only 0.09 in
			// BloodCount, compared to three decimal places.
			Assert.Equal(scene == "Eye" ? 0.13f : 0.09f, Get("Cut").transform.localScale.y, 3);
		}
	}

	static GameObject Forceps(string scene) {
		Open(scene);
		Views();
		GameObject tray = Tool("Forceps"), holder = Make("ForcepHolder", tray);
		Forceps forceps = tray.AddComponent<Forceps>();
		forceps.hint_top = Make("HintTop", null, 0, 0, false);
		forceps.hint_bottom = Make("HintBottom", null, 0, 0, false);
		GameObject top = Make("FTop", null, 0.65f), bottom = Make("FBottom", null, -0.65f), cut = Make("Cut");
		foreach (string side in new[] { "right", "left" }) {
			GameObject half = Make("forcep_" + side, holder, 0, 0, false);
			half.AddComponent<BoxCollider2D>();
			// The two scenes use different collision component types. Declaring jaws as dynamic
			// lets the same three field assignments below apply to whichever type the scene picks.
			dynamic jaws = scene == "Stomach" ? half.AddComponent<ForcepCollision_Stomach>() : (Component)half.AddComponent<ForcepCollision_Blood>();
			jaws.f_top = top;
			jaws.f_bottom = bottom;
			jaws.cut = cut;
			// The right slot sits at x = 1 and the left at x = -1.
			Spot("ForcepColl_" + side, "Untagged", side == "right" ? 1 : -1, 0);
		}
		forceps.forcep_right = Get("forcep_right");
		forceps.forcep_left = Get("forcep_left");
		return tray;
	}

	/// <summary>Picks the next forcep half off the tray and drops it on its slot.</summary>
	static void Place(string side) {
		Drag(Get("Forceps"), Get("forcep_" + side), Get("ForcepColl_" + side));
		Engine.Run(0.3f);
	}

	static GameObject Needle() {
		GameObject needle = Tool("Needle"), wound = Make("Wound");
		MoveTool move = needle.AddComponent<MoveTool>();
		move.hints = new GameObject[0];
		move.isSwitchScene = true;
		Needle sew = needle.AddComponent<Needle>();
		// Set to 2 to match the two stitch spots created below, so the second hit is the one that
		// completes the wound.
		sew.total_collisions = 2;
		sew.moving_tool = Get("NeedleMoving");
		sew.moving_tool.AddComponent<BoxCollider2D>();
		for (int i = 0; i < 2; i++) {
			GameObject stitch = Spot("Stitch" + i, "NeedleColliderTag", i, 0, wound);
			// Each stitch's sprite starts hidden. The needle test expects it to appear about 0.7 s
			// after the needle hits that stitch.
			Get("Stitch" + i + "Sprite").SetActive(false);
			Make("Stitch" + i + "Mark", stitch).AddComponent<SpriteRenderer>();
		}
		Tool("Last");
		return needle;
	}

	[Fact]
	public void ForcepHalvesLandOnTheirSlotsOpenTheWoundAndTheNeedlesStartClosesIt() {
		GameObject forceps = Forceps("Stomach");
		Needle();
		BringTools();
		Place("right");
		Assert.True(forceps.GetComponent<Forceps>().hasTopCollided && !Get("ForcepColl_rightSprite").GetComponent<SpriteRenderer>().enabled);
		Assert.False(Get("HintTop").activeSelf);
		Assert.Same(Get("ForcepColl_right").transform, Get("forcep_right").transform.parent);
		Near(new Vector3(0.65f, 0, 0), At("forcep_right"));
		// A placed half is reparented under its slot, sits at x = 0.65 and shrinks to 0.34 on
		// every axis.
		Near(new Vector3(0.34f, 0.34f, 0.34f), Get("forcep_right").transform.localScale);
		Place("left");
		Assert.Equal("Untagged", forceps.tag);
		Engine.Run(1.5f);
		// The timeline is cumulative. At 1.5 s the wound has opened to ±0.75 and the cut is at
		// full width, at 1.9 s the view has switched to Zoom, at 4.0 s the needle is out and the
		// cut is at 0.2, and at 4.5 s the forcep tips are at ±6.
		Assert.True(At("FTop").x == 0.75f && At("FBottom").x == -0.75f && Get("Cut").transform.localScale.x == 1);
		Engine.Run(0.4f);
		Assert.True(Get("Zoom").activeSelf && !Get("Character").activeSelf);
		Engine.Run(2.1f);
		Assert.True(Get("Needle").activeSelf && Get("Cut").transform.localScale.x == 0.2f);
		Engine.Run(0.5f);
		Assert.True(At("FTop").x == 6 && At("FBottom").x == -6);
	}

	[Fact]
	public void BloodForcepsOpenWiderAndSwitchToTheSecondZoom() {
		Forceps("BloodCount");
		Tool("Next");
		BringTools();
		Get("Zoom").SetActive(true);
		Place("right");
		// In the blood scene a placed half is also turned to 85 degrees about z.
		Assert.Equal(85, Get("forcep_right").transform.localEulerAngles.z);
		Place("left");
		Engine.Run(2f);
		Assert.True(At("FTop").x == 0.9f && At("FBottom").x == -0.95f);
		Assert.True(!Get("Zoom").activeSelf && Get("Zoom2").activeSelf);
	}

	[Fact]
	public void NeedleSewsOneStitchAHitAndTheLastSendsItBack() {
		Forceps("Stomach");
		GameObject needle = Needle();
		BringTools();
		Place("right");
		// Only the right half is placed. ToolOut then moves the round on to the needle, which gets
		// 3.4 s to arrive.
		Tools.ToolOut();
		Engine.Run(3.4f);
		needle.SendMessage("OnTriggerEnter2D", Get("Stitch0").GetComponent<BoxCollider2D>());
		Assert.True(needle.tag == "Untagged" && !Get("Stitch0Mark").GetComponent<SpriteRenderer>().enabled);
		// On a hit the needle is untagged, parented to the stitch and the stitch's mark is hidden.
		// After 0.7 s the stitch sprite shows and the needle is back on the tray and draggable.
		Assert.Same(Get("Stitch0").transform, needle.transform.parent);
		Engine.Run(0.7f);
		Assert.True(Get("Stitch0Sprite").activeSelf && needle.tag == "MoveToolTag");
		Assert.Same(Get("Tray").transform, needle.transform.parent);
		needle.SendMessage("OnTriggerEnter2D", Get("Stitch1").GetComponent<BoxCollider2D>());
		Engine.Run(1f);
		Assert.Same(Get("Wound").transform, Tools.FinishParticles.transform.parent);
		// The second hit reaches total_collisions: the finish particles move under the wound and
		// tool_no advances to 2.
		Assert.Equal(2, Tools.tool_no);
	}

	[Fact]
	public void SwabStickSlidesEachFlapAsideAndEndsOnlyOnceBothAreRemoved() {
		Open("Throat");
		GameObject[] sticks = Sticks();
		GameObject tray = Get("Stick");
		tray.tag = "Untagged";
		// The tray stick is locked before the first flap, so the test can check that removing one
		// flap unlocks it again.
		tray.GetComponent<BoxCollider2D>().enabled = false;
		sticks[0].SendMessage("OnMouseDown");
		Engine.Run(1.1f);
		Assert.Equal(-5, At("tissue_left").x, 2);
		Assert.True(sticks[0].tag == "MoveToolTag" && tray.tag == "MoveToolTag" && tray.GetComponent<BoxCollider2D>().enabled);
		// Removing one flap moves it to x = -5 but does not advance tool_no. Only the second flap
		// does that.
		Assert.Equal(0, Tools.tool_no);
		sticks[1].SendMessage("OnMouseDown");
		Engine.Run(1.1f);
		Assert.Equal(6, At("tissue_right").x, 2);
		Assert.Equal(1, Tools.tool_no);
		// A new play of the scene starts with both flaps in place.
		Application.LoadLevel("Throat");
		Sticks()[1].SendMessage("OnMouseDown");
		Engine.Run(1.1f);
		// After the reload, removing just the right flap leaves tool_no at 0, so the first play's
		// removed flap is not counted in the new play.
		Assert.Equal(0, Tools.tool_no);
	}

	[Fact]
	public void SwitchtoZoomSwapsTheViewsBehindTheFadeThenEnablesTheTool() {
		Open("Asthma");
		SwitchScene views = Views();
		Make("hand_hint");
		BringTools();
		Get("Cotton").tag = "Untagged";
		views.SwitchtoZoom();
		// The hand hint is hidden at once, before the fade. The views are swapped by 1 s, and the
		// tool is only re-enabled by 2.3 s.
		Assert.False(Get("hand_hint").activeSelf);
		Engine.Run(1f);
		Assert.True(!Get("Character").activeSelf && Get("Zoom").activeSelf);
		Engine.Run(1.3f);
		Assert.Equal("MoveToolTag", Get("Cotton").tag);
		// The second zoom is started by coroutine name with a zero argument, while the return to
		// the character below is started from the returned IEnumerator. Each swap is expected
		// within 1.05 s.
		views.StartCoroutine("SwitchToZoomScene_2", 0f);
		Engine.Run(1.05f);
		Assert.True(!Get("Zoom").activeSelf && Get("Zoom2").activeSelf);
		views.StartCoroutine(views.SwitchToCharScene_2(0f));
		Engine.Run(1.05f);
		Assert.True(Get("Character").activeSelf && !Get("Zoom2").activeSelf);
	}

	[Fact]
	public void WellDoneStoresProgressAndReturnsToTheSelectionScreen() {
		Open("Asthma");
		Get("WellDone").SendMessage("OnMouseDown");
		// The collider is disabled straight away, so a second tap cannot start the save and scene
		// change again.
		Assert.False(Get("WellDone").GetComponent<BoxCollider2D>().enabled);
		Assert.True(MyUtils.GetInt(MyConstants.GAMEPLAY_NO) == 1 && MyUtils.GetBool(MyConstants.IS_PLAYED_ONCE));
		Engine.Run(1f);
		Assert.Equal("SelectionScreen", Application.loadedLevelName);
		// Leaving through WellDone requests ad 2 exactly once.
		Assert.Equal(1, Count("[Ads] showAd: 2"));
		// A player who has reached Ribcage replays Asthma and keeps what was unlocked.
		Open("Asthma");
		MyUtils.SetInt(MyConstants.GAMEPLAY_NO, 3);
		Get("WellDone").SendMessage("OnMouseDown");
		// With progress already at 3, finishing Asthma (which records 1 on a fresh run) leaves the
		// stored value at 3, so progress is never lowered.
		Assert.Equal(3, MyUtils.GetInt(MyConstants.GAMEPLAY_NO));
	}

	[Fact]
	public void WellDoneNumbersEachTreatmentAndFlagsTheFirstAndTheLast() {
		for (int i = 0; i < 7; i++) {
			Open(Patients[i]);
			Get("WellDone").SendMessage("OnMouseDown");
			Assert.Equal(i + 1, MyUtils.GetInt(MyConstants.GAMEPLAY_NO));
			// Patient i records i + 1. The played-once flag is expected only on the first patient,
			// and the all-played flag only on the seventh.
			Assert.Equal(i == 0, MyUtils.GetBool(MyConstants.IS_PLAYED_ONCE));
			Assert.Equal(i == 6, MyUtils.GetBool(MyConstants.ALL_GP_PLAYED));
		}
	}

	[Fact]
	public void InGameSettingsPopSlideToggleMusicAndLeave() {
		Open("Eye");
		SettingsButton settings = Make("Settings").AddComponent<SettingsButton>();
		settings.setting = Make("SettingButton");
		Button button = settings.setting.AddComponent<Button>();
		settings.home = Make("Home", settings.setting);
		settings.music = Make("Music", settings.setting);
		settings.music.AddComponent<Image>();
		settings.musicOnLocation = "Sprites/music_on";
		settings.musicOffLocation = "Sprites/music_off";
		settings.home_offset = 1.5f;
		settings.music_offset = 3;
		// One frame lets the settings button initialise, and it shows the music-on sprite.
		Engine.Frame(Frame);
		Image music = settings.music.GetComponent<Image>();
		Assert.Equal("Sprites/music_on", music.sprite.name);
		settings.SettingButtonClick();
		Assert.False(button.interactable);
		Engine.Run(0.2f);
		// The button is disabled during its pulse. At 0.2 s the scale is 1.1, and at 0.5 s it is
		// back to 1 and the button responds again.
		Assert.Equal(1.1f, settings.setting.transform.localScale.x, 3);
		Engine.Run(0.3f);
		Assert.True(button.interactable && settings.setting.transform.localScale.x == 1);
		Engine.Run(0.5f);
		// By 1.0 s the two children have slid out to their offsets, home to 1.5 and music to 3. A
		// second click brings both back to 0 within 0.5 s.
		Assert.True(At("Home").y == 1.5f && At("Music").y == 3);
		settings.SettingButtonClick();
		Engine.Run(0.5f);
		Assert.True(At("Home").y == 0 && At("Music").y == 0);
		settings.MusicBtnClick();
		Assert.Equal("Sprites/music_off", music.sprite.name);
		// Turning music off swaps the sprite, stops the background music and stores the sound key
		// as false. Turning it on restarts the game music without the main menu track.
		Assert.False(SoundController._SC._bgMusic.isPlaying || MyUtils.GetBool(MyConstants.KEY_SOUND));
		settings.MusicBtnClick();
		Assert.True(SoundController._SC._bgMusic.isPlaying && !SoundController._SC._MainMenuBG.isPlaying);
		settings.clickOnAdButton();
		settings.RateButtonClick();
		Assert.True(Count("[Ads] showAd: 5") == 1 && Count("openRateApp") == 1);
		settings.HomeButtonClick("MainMenu");
		Assert.True(Count("[Ads] showAd: 1") == 1 && Application.loadedLevelName == "MainMenu");
		Make("Settings").AddComponent<SettingsButton>().Mainmenu();
		// Mainmenu on a fresh settings button requests ad 1 again, which brings the total for that
		// ad to two.
		Assert.Equal(2, Count("[Ads] showAd: 1"));
	}
}
