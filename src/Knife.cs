/*
 * When the knife is dropped on the object named "KnifeCollider", it hands its first child to that
 * collider and snaps the child into a set pose tagged "MoveToolTag". It then untags itself and
 * moves back to local (0,1,0).
 */
using UnityEngine;

public class Knife : MonoBehaviour {

	private GameObject moving_tool;
	private CharEye_SP _eye;

	// Use this for initialization
	void Start () {
		moving_tool = gameObject.transform.GetChild (0).gameObject;
		StopEyeAnim ();
	}
	void StopEyeAnim()
	{
		if(Application.loadedLevelName == "Stomach")
		{
		}
	}
	void OnTriggerEnter2D (Collider2D collider)
	{
		if(collider.name == "KnifeCollider")
		{
			gameObject.tag = "Untagged";
			// Disabling the collider stops a second drop from firing.
			collider.enabled = false;
			moving_tool.transform.parent = collider.transform;
			iTween.MoveTo(moving_tool,iTween.Hash("position",new Vector3(0.77f,-1.05f,0),"time",0.1f,"islocal",true));
			iTween.RotateTo(moving_tool,iTween.Hash("z",-9.8f,"duration",0.1f,"islocal",true));
			moving_tool.transform.localScale = Vector3.one;
			moving_tool.tag = "MoveToolTag";
			gameObject.transform.localPosition = new Vector3(0,1,0);
			collider.transform.GetChild (1).gameObject.SetActive (false);
			SoundController._SC.PlayCollisionSound();
		}
	}
}
