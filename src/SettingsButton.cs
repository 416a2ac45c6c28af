/*
 * Drives a settings menu. The settings button toggles between open and closed, popping its own
 * scale and sliding the home and music buttons between their local origin and their offsets with
 * iTween. The music button flips the persisted KEY_SOUND flag, swaps its sprite and starts or
 * stops music through SoundController._SC. The other handlers play a tap, call
 * ConsoliPELDERIXUtills and load scenes by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsButton : MonoBehaviour {

	public GameObject setting;
	public GameObject home;
	public GameObject music;
	public GameObject rate;


	/// <summary>
	/// Loaded with Resources.Load from the paths in musicOnLocation and musicOffLocation, so both
	/// assets must lie under a Resources folder.
	/// </summary>
	Sprite musicOnSprite,musicOffSprite;
	Image musicBtnImage;

	public string musicOnLocation;
	public string musicOffLocation;

	Vector3 setting_size;
	public float home_offset;
	public float music_offset;
	public float rate_offset;
	/// <summary>
	/// False while the menu is closed; each SettingButtonClick flips it and takes the open or the
	/// close branch.
	/// </summary>
	bool settingClick;
	// Use this for initialization
	void Start () {

		musicOnSprite = Resources.Load<Sprite>(musicOnLocation);
		musicOffSprite = Resources.Load<Sprite>(musicOffLocation);
		musicBtnImage = music.GetComponent<Image>();
		musicOnSprite = Resources.Load<Sprite>(musicOnLocation);
		musicOffSprite = Resources.Load<Sprite>(musicOffLocation);

		musicBtnImage.sprite =  musicOffSprite;
		// The sprite follows the stored KEY_SOUND flag, which reads false when it was never set.
		if(MyUtils.GetBool(MyConstants.KEY_SOUND))
		{
			musicBtnImage.sprite =  musicOnSprite;
			
		}
		else if(!MyUtils.GetBool(MyConstants.KEY_SOUND))
		{
			musicBtnImage.sprite =  musicOffSprite;
		}

		// The rest size is captured once, so closing always scales back to it even if an opening
		// pop was cut short.
		setting_size = new Vector3(setting.transform.localScale.x,setting.transform.localScale.y,1);
	}


	public void SettingButtonClick()
	{
		SoundController._SC.PlaySettingButtonClickedSound();
		if(!settingClick)
		{
			// The button stays non-interactive for 0.5 s, until EnableSettingsButton runs through
			// Invoke by name, so rapid clicks cannot start overlapping tweens; renaming that
			// method breaks the Invoke.
			setting.GetComponent<Button>().interactable = false;
			settingClick = true;
			Vector3 s = new Vector3(setting.transform.localScale.x,setting.transform.localScale.y,1);

			// The pop grows the button by 0.1 over 0.2 s, then shrinks it back over 0.1 s starting
			// at 0.21 s, just after the first tween ends.
			iTween.ScaleTo (setting, iTween.Hash ("scale", new Vector3 (s.x + 0.1f, s.y + 0.1f, 1), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
			iTween.ScaleTo (setting, iTween.Hash ("scale", s, "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear,"delay",0.21f));	

			iTween.MoveTo(home,iTween.Hash("position",new Vector3(0,home_offset,0),"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
			iTween.MoveTo(music,iTween.Hash("position",new Vector3(0,music_offset,0),"time",1f,"islocal",true,"easetype",iTween.EaseType.easeOutElastic));
			Invoke("EnableSettingsButton",0.5f);
		}

		else
		{
			setting.GetComponent<Button>().interactable = false;
			settingClick = false;
			iTween.ScaleTo (setting, iTween.Hash ("scale", new Vector3 (setting_size.x + 0.1f, setting_size.y + 0.1f, 1), "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
			iTween.ScaleTo (setting, iTween.Hash ("scale", setting_size, "time", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear,"delay",0.21f));	
			// Closing returns both buttons to the local origin in 0.5 s, half the opening time.
			iTween.MoveTo(home,iTween.Hash("position",new Vector3(0,0,0),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
			iTween.MoveTo(music,iTween.Hash("position",new Vector3(0,0,0),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
			Invoke("EnableSettingsButton",0.5f);
		}

	}

	public void EnableSettingsButton()
	{
		setting.GetComponent<Button>().interactable = true;
	}

	public void clickOnAdButton()
	{
		ConsoliPELDERIXUtills.logScreen("Ad Button Clicked of Gameplay");
		ConsoliPELDERIXUtills.showAd(5);

		SoundController._SC.PlayButtonTap();
	}


	public void MusicBtnClick()
	{
		SoundController._SC.PlayButtonTap();
		// The stored flag, not the current sprite, decides which way the toggle goes.
		if(MyUtils.GetBool(MyConstants.KEY_SOUND))
		{
			
			musicBtnImage.sprite =  musicOffSprite;
			SoundController._SC.StopBgMusic();
			SoundController._SC.StopMainMenuMusic();
			MyUtils.SetBool(MyConstants.KEY_SOUND,false);
		}
		else if(!MyUtils.GetBool(MyConstants.KEY_SOUND))
		{

			musicBtnImage.sprite =  musicOnSprite;
			MyUtils.SetBool(MyConstants.KEY_SOUND,true);
			// Turning music on picks the menu track in the SelectionScreen and MainMenu scenes and
			// the gameplay track in every other scene.
			if(Application.loadedLevelName == "SelectionScreen" || Application.loadedLevelName == "MainMenu")
			{
				SoundController._SC.PlayMainMenuMusic();
			}
			else
				SoundController._SC.PlayBgMusic();
		}
	}


	public void HomeButtonClick(string scene)
	{
		SoundController._SC.PlayButtonTap();
		ConsoliPELDERIXUtills.logScreen("Home button Clicked");
		ConsoliPELDERIXUtills.showAd(1);
		// The scene name comes from the caller, usually a button's OnClick argument, and must
		// match a scene in the build.
		Application.LoadLevel(scene);
		
	}

	public void Mainmenu()
	{
		ConsoliPELDERIXUtills.logScreen("Home button Clicked");
		ConsoliPELDERIXUtills.showAd(1);
		Application.LoadLevel("MainMenu");
	}

	public void RateButtonClick()
	{
		SoundController._SC.PlayButtonTap();
		ConsoliPELDERIXUtills.logScreen("Rate Button Clicked");
		ConsoliPELDERIXUtills.openRateApp();
	}
}
