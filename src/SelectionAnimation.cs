/*
 * Runs the patient-selection screen. A first visit plays the ambulance arrival. Later visits start
 * a countdown and slide in the side bar. If ALL_GP_PLAYED is set, the bar shows all seven items
 * and a random patient; otherwise it shows the first GAMEPLAY_NO items. When the countdown runs
 * out, the bar slides away and the ambulance arrives, showing the stretcher child for the stored
 * GAMEPLAY_NO. Two endless coroutines blink the ambulance light and cross-fade the door lights
 * throughout.
 */
using UnityEngine;
using System.Collections;

public class SelectionAnimation : MonoBehaviour {

	private SpriteRenderer amb_light;
	public GameObject ambulance,doors,ambulance_open;
	public GameObject strecher;
	public Material textfontMaterial;
	public Material numfontMaterial;
	public bool startTimer;
	/// <summary>
	/// Seconds left on the countdown. Update lowers this only while startTimer is true.
	/// </summary>
	public float toatalTime=60;
	public TextMesh timerText;

	public GameObject sideBar;
	public GameObject[] sideBarItems;
	public SpriteRenderer light1,light2;
	private int GPNo;

	// Use this for initialization
	void Start () {
		GPNo = MyUtils.GetInt(MyConstants.GAMEPLAY_NO);

		if(!MyUtils.GetBool(MyConstants.IS_PLAYED_ONCE))
		{
			StartCoroutine (AmbulanceAnimation ());
		}
		else
		{
			if(MyUtils.GetBool(MyConstants.ALL_GP_PLAYED))
			{
				// Random.Range with int bounds excludes the upper bound, so r is 0 to 6. It is
				// stored now so that StrecherAnimation later shows this patient.
				int r = Random.Range(0,7);
				MyUtils.SetInt(MyConstants.GAMEPLAY_NO,r);
				startTimer = true;
				LoadSideBarItems (7);
				StartCoroutine (MoveBarIn ());
			}
			else
			{
				startTimer = true;
				LoadSideBarItems (GPNo);
			}
		}
		amb_light = ambulance.transform.GetChild (2).GetComponent<SpriteRenderer> ();
		StartCoroutine (AmbulanceLightAnimation ());


		StartCoroutine (DoorLightAnimation ());
	}
	
	// Update is called once per frame
	void Update () {
		
		float _dt = Time.deltaTime;
		if(startTimer)
		{
			toatalTime -= _dt;
			// Rounding up keeps the display from reaching 0 early: 0.4 s left shows "1", 60 shows
			// "1M " and 59 shows "59".
			timerText.text = SecToString(Mathf.CeilToInt(toatalTime));
			if(toatalTime<=0)
			{
				startTimer = false;
				StartCoroutine(MoveBarOut());
				StartCoroutine(AmbulanceAnimation());
			}
			// On the expiry frame startTimer has just been cleared, so this branch swaps in the
			// "NEXT PATIENT" text once. After that, Update no longer touches the text.
			if(!startTimer)
			{
				timerText.text = "NEXT PATIENT";
				timerText.fontSize = 45;
				timerText.color = Color.white;
				timerText.fontStyle = FontStyle.Normal;
				timerText.font = Resources.Load<Font> ("Fonts/CREWNIVERSE_FONT");
				timerText.GetComponent<MeshRenderer> ().material = textfontMaterial;
			}
			else
			{
				timerText.color = Color.green;
				timerText.font = (Font)Resources.Load("Fonts/DS-DIGIT");			
				timerText.GetComponent<MeshRenderer> ().material = numfontMaterial;

			}
		}
	}

	IEnumerator DoorLightAnimation()
	{
		iTween.FadeTo(light2.gameObject,iTween.Hash("alpha",0,"time",0.0f,"islocal",true));
		light2.enabled = true;
		while(true)
		{
			iTween.FadeTo(light1.gameObject,iTween.Hash("alpha",0,"time",0.5f,"islocal",true));
			iTween.FadeTo(light2.gameObject,iTween.Hash("alpha",1,"time",0.5f,"islocal",true));
			// Each 0.5 s fade is followed 0.4 s later by the opposite fade, so the lights swap
			// before a fade has finished.
			yield return new WaitForSeconds(0.4f);

			iTween.FadeTo(light1.gameObject,iTween.Hash("alpha",1,"time",0.5f,"islocal",true));
			iTween.FadeTo(light2.gameObject,iTween.Hash("alpha",0,"time",0.5f,"islocal",true));
			yield return new WaitForSeconds(0.4f);
		}
	}

	IEnumerator AmbulanceAnimation()
	{
		yield return new WaitForSeconds (0.5f);

		iTween.MoveTo (doors.transform.GetChild(0).gameObject, iTween.Hash ("x", -3, "time", 1, "islocal", true,"easetype",iTween.EaseType.linear)); 
		iTween.MoveTo (doors.transform.GetChild(1).gameObject, iTween.Hash ("x", 3, "time", 1, "islocal", true,"easetype",iTween.EaseType.linear));

		yield return new WaitForSeconds (1.3F);

		iTween.MoveTo (ambulance, iTween.Hash ("x", 0, "time", 1.2F, "islocal", true,"easetype",iTween.EaseType.easeOutBack));
		yield return new WaitForSeconds (0.6f);

		ambulance.GetComponent<SpriteRenderer> ().enabled = false;
		ambulance_open.GetComponent<SpriteRenderer> ().enabled = true;
		ambulance.transform.GetChild (0).gameObject.GetComponent<TweenRotation> ().enabled = false;
		ambulance.transform.GetChild (1).gameObject.GetComponent<TweenRotation> ().enabled = false;

		StrecherAnimation ();
	}

	IEnumerator AmbulanceLightAnimation()
	{
		while(true)
		{
			yield return new WaitForSeconds (0.3f);
			amb_light.enabled = true;
			yield return new WaitForSeconds (0.3f);
			amb_light.enabled = false;
		}

	}

	void StrecherAnimation()
	{
		int gameplayIndex = MyUtils.GetInt (MyConstants.GAMEPLAY_NO);
		Debug.Log ("gameplay_no : "+gameplayIndex);
		// GAMEPLAY_NO must be a valid child index of strecher.
		GameObject child = strecher.transform.GetChild (gameplayIndex).gameObject;

		child.SetActive (true);
		iTween.ScaleTo (strecher, iTween.Hash ("scale", Vector3.one, "time", 0.3f, "islocal", true,"easetype",iTween.EaseType.easeOutBack));
		StartCoroutine (sendBackAmbulance ());
	}
	IEnumerator sendBackAmbulance()
	{
		yield return new WaitForSeconds (0.9f);
		iTween.MoveTo (ambulance, iTween.Hash ("x", 10, "time", 2F, "islocal", true,"easetype",iTween.EaseType.easeOutBack));
	}


	public void LoadSideBarItems(int target)
	{
		// target must not exceed sideBarItems.Length. Items past target keep whatever state they
		// already had.
		for (int i = 0; i <target; i++) {
			sideBarItems [i].SetActive (true);
		}
		StartCoroutine (MoveBarIn());
	}
	IEnumerator MoveBarIn()
	{
		yield return new WaitForSeconds (1f);
		sideBar.GetComponent<TweenPosition> ().PlayForward ();
	}
	IEnumerator MoveBarOut()
	{
		// Needs at least seven side bar items, matching the 0 to 6 range drawn in Start.
		for (int i = 0; i < 7; i++) {
			sideBarItems [i].GetComponent<UnityEngine.UI.Button> ().enabled = false;
		}
		yield return new WaitForSeconds (0.2f);
		sideBar.GetComponent<TweenPosition> ().PlayReverse ();
	}
	/// <summary>
	/// Formats a count of seconds using its two largest units. For 3725: hour is 1 with 125 left,
	/// min is 2, seconds is 5, giving "1H 2M". 90061 gives "1D 1H" and 45 gives "45". A zero second
	/// unit leaves a trailing space, as in "1M ".
	/// </summary>
	public static string SecToString(int sec)
	{
		int totalSec = sec;

		int day = totalSec / (24 * 3600);
		if (day > 0)
			totalSec = totalSec - day * (24 * 3600);

		int hour = totalSec / 3600;
		if (hour > 0)
			totalSec = totalSec - hour * 3600;

		int min = totalSec / 60;
		if (min > 0)
			totalSec = totalSec - min * 60;

		int seconds = totalSec;

		if (day > 0) {
			return day.ToString() + "D " + (hour == 0 ? string.Empty : hour.ToString() + "H");

		} else {
			if (hour > 0)
			{
				return hour.ToString() + "H " + (min == 0 ? string.Empty : min.ToString() + "M");
			} else {
				if (min > 0)
				{
					return min.ToString() + "M " + (seconds == 0 ? string.Empty : seconds.ToString() + "S");
				}
				else
					return seconds.ToString();
			}
		}
	}


}
