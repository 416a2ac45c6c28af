/*
 * Plays the opening clips on both doors, then a coroutine plays the character's clip after 0.5
 * seconds. About 0.3 seconds after that, it closes both doors and starts the ambulance clip.
 */
using UnityEngine;
using System.Collections;

public class MainMenuDoorsAnimation : MonoBehaviour {

	public GameObject doorLeft ;
	public GameObject doorRight;

	public GameObject character;
	public GameObject ambulance;

	public void openDoorsAnimation(){

		Animation anim = doorLeft.GetComponent<Animation> ();
		anim.Play (anim ["DoorLeftAnimation"].name);

		Animation anim1 = doorRight.GetComponent<Animation> ();
		anim1.Play (anim1 ["DoorRightAnimation"].name);

		// The coroutine runs alongside the door clips. Each target needs an Animation component
		// that holds the named clip, or the clip lookup fails.
		StartCoroutine(moveWheelChair());
	}

	/// <summary>
	/// To move the wheel chair , chair animer in and anout and at the end toggle the doors.
	/// </summary>
	/// <returns>The wheel chair.</returns>
	IEnumerator moveWheelChair(){
		yield return new WaitForSeconds (0.5f);
		Animation ani = character.GetComponent<Animation> ();
		ani.Play (ani ["Character2Animation"].name);

		// This step runs about 0.8 seconds after the doors start opening.
		yield return new WaitForSeconds (0.3f);
		Animation aniLeftClose = doorLeft.GetComponent<Animation> ();
		aniLeftClose.Play (aniLeftClose ["LeftCloseAnimation"].name);
		
		Animation aniRightClose = doorRight.GetComponent<Animation> ();
		aniRightClose.Play (aniRightClose ["RightCloseAnimation"].name);

		Animation aniAmbu = ambulance.GetComponent<Animation> ();
		aniAmbu.Play (aniAmbu ["Ambulance3Animation"].name);
	}
}
