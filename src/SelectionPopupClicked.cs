/*
 * Opens a patient popup: either popup i from BarImageClik or, when this object is tapped, the
 * popup for the stored GAMEPLAY_NO. Opening scales the popup from zero to 0.83, resets its second
 * child (play) and pulses it every two seconds with a temporary TweenScale. isClickable stays set
 * while a popup is open. SelectionManager.ClosePopup clears it and stops the pulse through sm.spc.
 */
using UnityEngine;
using System.Collections;

public class SelectionPopupClicked : MonoBehaviour {
	
	public bool isClickable;
	private int gpNo;
	private SelectionManager sm;
	private GameObject play;
	
	// Use this for initialization
	void Start () 
	{
		gpNo = MyUtils.GetInt(MyConstants.GAMEPLAY_NO);
		sm = FindObjectOfType<SelectionManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BarImageClik(int i)
	{
		GameObject Popup = sm.zoomPopups[i];
		SoundController._SC.PlayButtonTap();
		sm.spc = this;
		isClickable = true;
		Popup.transform.localScale = Vector3.zero;
		Popup.SetActive(true);
		iTween.ScaleTo(Popup.gameObject, iTween.Hash("scale", new Vector3(0.83f,0.83f,0.83f), "time", 0.5f, "islocal", true, "easetype", "easeOutBack"));
		SoundController._SC.PlayPopupWooshSound();
		play = Popup.transform.GetChild(1).gameObject;
		
		play.transform.localScale = Vector3.one;
		if(play.GetComponent<TweenScale>() != null)
		{
			// A pulse stopped midway by ClosePopup can leave a TweenScale and a changed scale
			// behind, so both are reset before the next pulse.
			Destroy(play.GetComponent<TweenScale>());
		}
		InvokeRepeating("PlayScalingPingPongStart",2f,2f);
	}

	void OnMouseUp()
	{
		if(!isClickable)
		{
			isClickable = true;
			// Read at the tap, so it is the patient that SelectionAnimation put on the stretcher.
			gpNo = MyUtils.GetInt(MyConstants.GAMEPLAY_NO);
			GameObject Popup = sm.zoomPopups[gpNo];
			SoundController._SC.PlayButtonTap();
			sm.spc = this;
			Popup.transform.localScale = Vector3.zero;
			Popup.SetActive(true);
			iTween.ScaleTo(Popup.gameObject, iTween.Hash("scale", new Vector3(0.83f,0.83f,0.83f), "time", 0.5f, "islocal", true, "easetype", "easeOutBack"));
			SoundController._SC.PlayPopupWooshSound();
			play = Popup.transform.GetChild(1).gameObject;
			play.transform.localScale = Vector3.one;
			if(play.GetComponent<TweenScale>() != null)
			{
				Destroy(play.GetComponent<TweenScale>());
			}
			InvokeRepeating("PlayScalingPingPongStart",2f,2f);
		}
	}

	public void PlayScalingPingPongStart()
	{
		StartCoroutine("PlayScalingPingPong", play.gameObject);
	}
	IEnumerator PlayScalingPingPong(GameObject image)
	{
		yield return new WaitForSeconds(0.01f);
		// With a 0.1 s duration in ping-pong, one 1→1.2→1 cycle takes 0.2 s. The 0.4 s wait
		// therefore allows two cycles before the tween is removed.
		image.AddComponent<TweenScale>();

		image.GetComponent<TweenScale>().from = new Vector2(1,1);
		image.GetComponent<TweenScale>().to = new Vector2(1.2f,1.2f);

		image.GetComponent<TweenScale>().duration = 0.1f;
		image.GetComponent<TweenScale>().style = UITweener.Style.PingPong;
		image.GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(0.4f);		
		image.GetComponent<TweenScale>().enabled = false;
		Destroy(image.GetComponent<TweenScale>());
	}
}
