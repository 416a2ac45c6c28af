/*
 * Plays the game's music and effects from AudioSources assigned in the Inspector, through one
 * instance kept across scene loads and reached as _SC. Two PlayerPrefs flags gate playback:
 * KEY_SOUND for the music tracks and SFX_KEY_SOUND for effects. Both are read at each call, so a
 * change takes effect on the next play. The Stop methods ignore the flags, so a sound started
 * before its flag was cleared can still be stopped. The menu and gameplay music methods each stop
 * the other's track, so only one plays at a time.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	/// <summary>
	/// Set by the first instance's Awake; later instances destroy themselves, so callers in any
	/// scene reach the survivor.
	/// </summary>
	public static SoundController _SC;
	/// <summary>
	/// Each source must be assigned before its method is called, since Play or Stop on an
	/// unassigned field throws.
	/// </summary>
	public AudioSource _MainMenuBG;
	public AudioSource _Ambulance;
	public AudioSource _bgMusic;
	public AudioSource _particlesEffect;
	public AudioSource _heartbeat;
	public AudioSource _liquidPourToFlaskkSound;
	public AudioSource _BtnButtonTap;
	public AudioSource _bandageSound;
	public AudioSource _characterSelection;
	public AudioSource _cottonBudRubbingSound;
	public AudioSource _medicine;
	public AudioSource _oxygenMask;
	public AudioSource _popupWoosh;
	public AudioSource _settingsButtonClicked;
	public AudioSource _goodJob;
	public AudioSource _finalDoneButton;
	public AudioSource _scissorCutting;
	public AudioSource _injectionInsertSound;
	public AudioSource _pyodine;
	public AudioSource _stitchesSound;
	public AudioSource _weldoneButtonTap;
	public AudioSource _toolbeginSound;
	public AudioSource _screwTight;
	public AudioSource bpClick;
	public AudioSource _collisionSound;
	public AudioSource _jhilriwhoosh;
	public AudioSource _plierCut;
	public AudioSource _metalCollision;
	public AudioSource _laser;
	public AudioSource _skinremove;
	public AudioSource _toolFound;
	public AudioSource _popupDown;
	public AudioSource _alarmSound;
	public AudioSource _ambulancemoving;
	public AudioSource _accident;
	public AudioSource _playTap;
	public AudioSource _ambSiren;
	public AudioSource _boneCollision;
	public AudioSource _dropperSound;
	public AudioSource _current;
	public AudioSource _drill;
	public AudioSource _suck;
	public AudioSource _spray;
	public AudioSource _mobilebutton;
	public AudioSource _SwithcOn;
	/// <summary>
	/// Runs in Awake so that _SC is set before the Start methods of the same scene use it.
	/// </summary>
	void Awake () 
	{

		if(_SC == null) 
		{
			DontDestroyOnLoad (this);
			_SC = this;
		} 
		else if(_SC != this)
		{
			DestroyImmediate (this.gameObject);
		}
	}
	/// <summary>
	/// Only persists the flag; an effect already playing keeps playing until its Stop method is
	/// called.
	/// </summary>
	public void DisableSFXsound()
	{
		MyUtils.SetBool(MyConstants.SFX_KEY_SOUND,false);
	}
	
	public void EnableSFXsound()
	{
		MyUtils.SetBool(MyConstants.SFX_KEY_SOUND,true);
	}

	public void PlayMainMenuMusic()
	{
		// Stopping the gameplay track first keeps the two music tracks from overlapping.
		StopBgMusic();
		if(MyUtils.GetBool(MyConstants.KEY_SOUND))
		{
			// The isPlaying check keeps the menu track from restarting on every scene entry, while
			// _Ambulance restarts on each call.
			if(!_MainMenuBG.isPlaying)
				_MainMenuBG.Play();
			_Ambulance.Play();
		}
	}

	public void StopMainMenuMusic()
	{
		_MainMenuBG.Stop();
		_Ambulance.Stop();
	}

	public void PlayBgMusic()
	{
		StopMainMenuMusic();

		// With KEY_SOUND false, no music is left playing, since the menu tracks were already
		// stopped above.
		if(MyUtils.GetBool(MyConstants.KEY_SOUND))
		{
			if(!_bgMusic.isPlaying)
				_bgMusic.Play();
		}
	}

	public void StopBgMusic()
	{
		_bgMusic.Stop();
	}
	/// <summary>
	/// Plays bpClick without consulting SFX_KEY_SOUND.
	/// </summary>
	public void ClickBP()
	{
		bpClick.Play();
	}

	/// <summary>
	/// Persists music as off and stops the gameplay and menu tracks at once; PlayMainMenuMusic and
	/// PlayBgMusic then stay silent until the flag is set true again.
	/// </summary>
	public void DisableBgMusic()
	{
		MyUtils.SetBool(MyConstants.KEY_SOUND,false);
		_bgMusic.Stop();
		_MainMenuBG.Stop();
	}

	/// <summary>
	/// Like each effect method below, reads SFX_KEY_SOUND from PlayerPrefs on every call and does
	/// nothing when it is false or unset.
	/// </summary>
	public void particlesEffect()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_particlesEffect.Play();
		}
	}

	/// <summary>
	/// Uses _BtnButtonTap, a different source from the one PlayButtonTap plays (_playTap);
	/// SettingsButton calls PlayButtonTap.
	/// </summary>
	public void PlayButtonTapSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_BtnButtonTap.Play();
		}
	}

	public void PlayBandageSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_bandageSound.Play();
		}
	}

	public void PlayHeartBeat()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_heartbeat.Play();
		}
	}

	/// <summary>
	/// The Stop methods such as this one act without a flag check, so they also silence a sound
	/// started before its flag was cleared.
	/// </summary>
	public void StopHeartBeat()
	{
		_heartbeat.Stop();
	}

	public void PlayCharacterSelectionSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_characterSelection.Play();
		}
	}

	public void PlayCottonBudrubbingSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_cottonBudRubbingSound.Play();
		}
	}

	public void PlayMedicineSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_medicine.Play();
		}
	}

	public void PlayOxygenMaskSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_oxygenMask.Play();
		}
	}

	public void StopOxygenMaskSound()
	{
		_oxygenMask.Stop();
	}

	public void PlayPopupWooshSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_popupWoosh.Play();
		}
	}

	public void PlaySettingButtonClickedSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_settingsButtonClicked.Play();
		}
	}

	public void PlayGoodJobSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_goodJob.Play();
		}
	}

	public void PlayFinalDoneButtonSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_finalDoneButton.Play();
		}
	}
		
	public void PlayScissorCuttingSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_scissorCutting.Play();
		}
	}

	public void StopScissorCuttingSound()
	{
		_scissorCutting.Stop();
	}

	public void PlayInjectionInsertSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_injectionInsertSound.Play();
		}
	}

	public void PlayPyodineSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_pyodine.Play();
		}
	}

	public void PlayStitchesSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_stitchesSound.Play();
		}
	}

	public void PlayWeldoneButtonTapSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_weldoneButtonTap.Play();
		}
	}

	public void PlayToolBeginSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_toolbeginSound.Play();
		}
	}

	public void PlayScrewTightSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_screwTight.Play();
		}
	}

	public void PlayCollisionSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND))
		{
			_collisionSound.Play();
		}

	}

	public void PlayJhilriSound(){

		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_jhilriwhoosh.Play();
		}
	}

	public void PlayPlierCutSound(){

		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_plierCut.Play();
		}
	}

	public void PlayMetalSound(){

		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_metalCollision.Play();
		}
	}

	public void PlayLaserSound(){

		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_laser.Play();
		}
	}

	public void StopLaserSound(){
		_laser.Stop();
	}

	public void PlaySkinRemoveSound(){
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_skinremove.Play();
		}
	}

	public void PlayToolFound(){
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_toolFound.Play();
		}
	}

	public void PlayPopupDown()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_popupDown.Play();
		}
	}

	public void PlayAlarm()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_alarmSound.Play();
		}
	}

	public void PlayAmbulane()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_ambulancemoving.Play();
		}
	}

	public void PlayAccident()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_accident.Play();
		}
	}
	public void StopAmbulance()
	{
		_ambulancemoving.Stop();
	}

	public void PlayButtonTap()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_playTap.Play();
		}
	}

	public void PlayAmbSiren()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_ambSiren.Play();
		}
	}

	public void PlayBoneCollision()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_boneCollision.Play();
		}
	}

	public void PlayDropperSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_dropperSound.Play();
		}
	}

	public void PlayCurrentSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_current.Play();
		}
	}

	public void PlayDrillSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_drill.Play();
		}
	}

	public void stopDrillSound()
	{
		_drill.Stop();
	}
	public void PlaySuckSound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_suck.Play();
		}
	}
	public void stopSuckSound()
	{
		_suck.Stop();
	}
	public void PlaySpraySound()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_spray.Play();
		}
	}
	public void PlayMobileButton()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_mobilebutton.Play();
		}
	}

	public void PlaySwitchOn()
	{
		if(MyUtils.GetBool(MyConstants.SFX_KEY_SOUND)){
			_SwithcOn.Play();
		}
	}
}
