/*
 * On first launch, switches both music and effects on; ChangeScene loads the scene at build index
 * 1.
 */
using UnityEngine;

public class SplashManager : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// The launch flag reads false when it was never set, so this runs once per install, or
		// again after PlayerPrefs is cleared.
		if(!MyUtils.GetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME))
		{
			MyUtils.SetBool(MyConstants.KEY_SOUND,true);
			MyUtils.SetBool(MyConstants.SFX_KEY_SOUND,true);
			MyUtils.SetBool(MyConstants.KEY_IS_APP_LAUNCHED_FIRST_TIME,true);
		}

	}

	public void ChangeScene()
	{
		Application.LoadLevel(1);
	}
}
