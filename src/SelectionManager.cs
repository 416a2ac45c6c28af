/*
 * Controls the selection menu. It starts the menu music and, for returning players, schedules the
 * rate popup three seconds in. It also closes patient popups and runs the fade, loading screen and
 * ad sequence before loading the chosen entry of Scenes. LoadSpecificGP opens a popup through
 * SelectionPopupClicked.BarImageClik.
 */
using UnityEngine;
using System.Collections;

public class SelectionManager : MonoBehaviour {

	public SelectionPopupClicked _selectionPopup;
	public GameObject[] zoomPopups;
	public string[] Scenes;
	private int gpNo;
	public SelectionPopupClicked spc;
	public GameObject LoadingScreen;
	private GameObject play;
	// Use this for initialization
	void Start () {
		_selectionPopup = FindObjectOfType<SelectionPopupClicked>();
		SoundController._SC.PlayMainMenuMusic();
		ShowRatePopup();
	}

	public void ShowRatePopup()
	{
		if(MyUtils.GetBool(MyConstants.IS_PLAYED_ONCE))
		{
			RatePopup._instance.Invoke ("ShowRatePopup", 3);
		}
	}
	public void ClosePopup(int i)
	{
		SoundController._SC.PlayButtonTap();
		gpNo = MyUtils.GetInt(MyConstants.GAMEPLAY_NO);
		GameObject Popup = zoomPopups[i];
		iTween.ScaleTo(Popup.gameObject,iTween.Hash("scale",Vector3.zero,"time",0.5f,"islocal",true,"easetype","easeInBack"));
		// spc is whichever SelectionPopupClicked opened the popup. Stopping its invoke and
		// coroutines ends the play-button pulse. Clearing isClickable lets a tap open a popup
		// again.
		spc.CancelInvoke();
		spc.StopAllCoroutines();
		spc.isClickable = false;
	}

	public void PlayClicked(int i)
	{
		StartCoroutine (PlayClicked_E(i));
	}
	IEnumerator PlayClicked_E(int i)
	{
		SoundController._SC.PlayButtonTap();
		gpNo = MyUtils.GetInt(MyConstants.GAMEPLAY_NO);
		Debug.Log("Load GP :"+gpNo);
		Fade._Fade.FadeInFadeOut();		
		// About 8 seconds pass between the tap and Application.LoadLevel (1 + 2 + 4 + 1), covered
		// by two fades and the loading screen.
		yield return new WaitForSeconds(1f);
		this.LoadingScreen.SetActive(true);
		yield return new WaitForSeconds(2f);
		ConsoliPELDERIXUtills.logScreen("GamePlay Started");
		ConsoliPELDERIXUtills.showAd(2);
		yield return new WaitForSeconds(4f);
		Fade._Fade.FadeInFadeOut();
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(Scenes[i]);
	}
	public void LoadSpecificGP(int i)
	{
		_selectionPopup.BarImageClik(i);
	}

	IEnumerator LoadSpecificGP_E(int i)
	{
		Fade._Fade.FadeInFadeOut();		
		yield return new WaitForSeconds(1f);
		this.LoadingScreen.SetActive(true);
		yield return new WaitForSeconds(1f);
		ConsoliPELDERIXUtills.logScreen("GamePlay Started");
		ConsoliPELDERIXUtills.showAd(2);
		yield return new WaitForSeconds(5f);
		Fade._Fade.FadeInFadeOut();
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(Scenes[i]);
	}
}
