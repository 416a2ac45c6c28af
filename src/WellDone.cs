/*
 * Handles a tap on a level's done object. It saves level progress, fades the screen through
 * FadeSP, loads SelectionScreen after one second and then calls ConsoliPELDERIXUtills.
 */
using UnityEngine;
using System.Collections;

public class WellDone : MonoBehaviour {

	void Start () 
	{
	
	}
	
	void OnMouseDown(){

		// Disabling the collider first stops a second tap from re-running Unlock and the scene
		// load during the one-second wait.
		GetComponent<BoxCollider2D> ().enabled = false;
		Unlock ();
		StartCoroutine (DoneClick_E ());
	}

	/// <summary>
	/// Stores the progress number for the finished scene, 1 for Asthma up to 7 for Throat;
	/// replaying an earlier level keeps the higher number already stored.
	/// </summary>
	void Unlock(){
		// Read before any write so a replay can be rolled back: with 5 stored, finishing Eye
		// writes 2, then 2 < 5 restores 5.
		int reached = MyUtils.GetInt (MyConstants.GAMEPLAY_NO);

		if(Application.loadedLevelName == "Asthma")
		{
			MyUtils.SetInt (MyConstants.GAMEPLAY_NO,1);

			MyUtils.SetBool(MyConstants.IS_PLAYED_ONCE,true);
		}
		if(Application.loadedLevelName == "Eye")
		{
			MyUtils.SetInt (MyConstants.GAMEPLAY_NO,2);

		}
		if(Application.loadedLevelName == "Knee")
		{
			MyUtils.SetInt (MyConstants.GAMEPLAY_NO,3);

		}
		if(Application.loadedLevelName == "Ribcage")
		{
			MyUtils.SetInt (MyConstants.GAMEPLAY_NO,4);

		}
		if(Application.loadedLevelName == "Stomach")
		{
			MyUtils.SetInt (MyConstants.GAMEPLAY_NO,5);

		}
		if(Application.loadedLevelName == "BloodCount")
		{
			MyUtils.SetInt (MyConstants.GAMEPLAY_NO,6);

		}
		if(Application.loadedLevelName == "Throat")
		{
			MyUtils.SetInt (MyConstants.GAMEPLAY_NO,7);

			MyUtils.SetBool(MyConstants.ALL_GP_PLAYED,true);
		}
		if(MyUtils.GetInt (MyConstants.GAMEPLAY_NO) < reached)
		{
			MyUtils.SetInt (MyConstants.GAMEPLAY_NO,reached);
		}
	}

	IEnumerator DoneClick_E(){

		FadeSP._fade.FadeInFadeOut ();

		// FadeSP's fade to opaque takes 1 s, so the scene switches while the screen is covered;
		// LoadLevel takes effect after this frame, so the two calls below still run.
		yield return new WaitForSeconds (1f);
		Application.LoadLevel ("SelectionScreen");
		ConsoliPELDERIXUtills.logScreen("GamePlay Ad Shown");
		ConsoliPELDERIXUtills.showAd (2);
	}
}
