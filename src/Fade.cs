/*
 * Fades a full-screen UI Image, kept as one instance across scene loads and reached through the
 * static _Fade. Each public method snaps the alpha with a zero-duration CrossFadeAlpha before the
 * timed fade, so the fade starts from a known alpha. The fade-out paths then disable the Image by
 * coroutine once the fade time has passed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Fade : MonoBehaviour {


	public static Fade _Fade;
	Image imgOfFade;
	public bool delayFadeInStart;

	/// <summary>
	/// Awake runs before Start, so a duplicate brought in by a reloaded scene is destroyed before
	/// it can start a second fade.
	/// </summary>
	private void Awake() 
	{

		if(_Fade == null) 
		{
			DontDestroyOnLoad (this);
			_Fade = this;
		} 
		else if(_Fade != this)
		{
			DestroyImmediate (this.gameObject);
		}
	}

	// Use this for initialization
	void Start () 
	{
		imgOfFade = GetComponent<Image> ();

		imgOfFade.enabled = true;

		if(delayFadeInStart)
		{
			// Invoke here and StartCoroutine in ScreenLoad call methods by string, so renaming
			// ScreenLoad or DisableFadeImage breaks those calls.
			Invoke("ScreenLoad",1f);
		}
		else
		{
			ScreenLoad();
		}
	}
	
	void Update () 
	{
	
	}

	public void ScreenLoad()
	{
		
		imgOfFade.CrossFadeAlpha (1,0,true);
		imgOfFade.CrossFadeAlpha (0,2,true);
		StartCoroutine("DisableFadeImage");
	}
	
	IEnumerator DisableFadeImage(){
	
		yield return new WaitForSeconds (2f);
		imgOfFade.enabled = false;
	}

	public void FadeIn()
	{
		imgOfFade.enabled = true;
		imgOfFade.CrossFadeAlpha (0,0,true);
		imgOfFade.CrossFadeAlpha (1,1,true);
	}

	public void FadeOut()
	{
		imgOfFade.CrossFadeAlpha (1,0,true);
		imgOfFade.CrossFadeAlpha (0,1,true);
		StartCoroutine(FadeOutE());

	}

	IEnumerator FadeOutE(){

		yield return new WaitForSeconds (1f);
		imgOfFade.enabled = false;
	}

	public void FadeInFadeOut()
	{
		imgOfFade.enabled = true;
		StartCoroutine(FadeInThenFadeOutAnimE());
	}

	IEnumerator FadeInThenFadeOutAnimE()
	{
		imgOfFade.CrossFadeAlpha (0,0,true);
		imgOfFade.CrossFadeAlpha (1,1,true);

		// Waiting 1.1 s leaves 0.1 s after the 1 s fade-in before the fade-out begins.
		yield return new WaitForSeconds(1.1f);
		imgOfFade.CrossFadeAlpha (0,1,true);

		yield return new WaitForSeconds(1f);
		imgOfFade.enabled = false;

	}

}
