/*
 * Fades a SpriteRenderer with iTween, fading it out on Start and exposing the most recently
 * started instance through _fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeSP : MonoBehaviour {


	public static FadeSP _fade;
	SpriteRenderer imgOfFade;

	// Use this for initialization
	void Start () 
	{
		_fade = this;
		imgOfFade = GetComponent<SpriteRenderer> ();

		FadeOut();
	}
	
	public void FadeOut()
	{
		imgOfFade.enabled = true;
		iTween.FadeTo(this.gameObject,iTween.Hash("a",0,"time",1,"islocal",true));
	
	}

	
	public void FadeInFadeOut()
	{
		imgOfFade.enabled = true;

		iTween.FadeTo(this.gameObject,iTween.Hash("a",1,"time",1,"islocal",true));
		// The 1.2 s delay starts the fade-out 0.2 s after the 1 s fade-in ends.
		iTween.FadeTo(this.gameObject,iTween.Hash("a",0,"time",1,"islocal",true,"delay",1.2f));

	}

}
