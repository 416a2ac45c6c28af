/*
 * Lets the player tap a stick on a tissue flap to pull the flap aside, with the grandparent's name
 * choosing the side. TissueBack then returns moving_tool to tray_stick and restores the tray and
 * this object's collider. It reports the tool out once both flaps are gone; otherwise it re-tags
 * things so the stick can be used again.
 */
using UnityEngine;
using System.Collections;

public class StickDrag : MonoBehaviour {

	public GameObject tray_stick,moving_tool;
	/// <summary>
	/// These flags are static, so the left and right instances share both. Each instance's Start
	/// clears them.
	/// </summary>
	private static bool isLeftRemoved,isRightRemoved;
	private ToolsManager _toolsManager;
	// Use this for initialization
	void Start () {
		_toolsManager = FindObjectOfType<ToolsManager> ();
		isLeftRemoved = isRightRemoved = false;
	}

	void OnMouseDown()
	{
		// Clearing the tag makes each tap count once until TissueBack restores it.
		if (gameObject.tag != "Untagged") {
			print ("hello");
			gameObject.tag = "Untagged";
			RemoveTissue ();
		}
	}

		void RemoveTissue()
		{
		GameObject parent = gameObject.transform.parent.parent.gameObject;
		if(parent.name == "tissue_left")
			{
			isLeftRemoved = true;
				iTween.MoveTo(parent,iTween.Hash("position",new Vector3(-5f,0,0),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear));
				StartCoroutine(TissueBack());
			}
		else if(parent.name == "tissue_right")
			{
			isRightRemoved = true;
				iTween.MoveTo(parent,iTween.Hash("position",new Vector3(6f,0,0),"time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear));
				StartCoroutine(TissueBack());
			}	
		}
	
	IEnumerator TissueBack()
	{
		SoundController._SC.PlayJhilriSound();
		yield return new WaitForSeconds (0.8f);
		moving_tool.transform.parent = tray_stick.transform;
		iTween.MoveTo (moving_tool, iTween.Hash ("position", new Vector3(0f,1f,0f), "time", 0.25f, "islocal", true));
		yield return new WaitForSeconds (0.26f);
		// The renderer is enabled while the tool is inactive, so it shows again when the tool is
		// reactivated.
		moving_tool.gameObject.SetActive (false);

		moving_tool.GetComponent<SpriteRenderer> ().enabled = true;

		tray_stick.GetComponent<SpriteRenderer> ().enabled = true;
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		if(isLeftRemoved && isRightRemoved)
		{
		_toolsManager.ToolOut();
		}
		else
		{
			gameObject.tag = "MoveToolTag";
			tray_stick.GetComponent<BoxCollider2D> ().enabled = true;
			tray_stick.tag = "MoveToolTag";
		}
		
	}
}
