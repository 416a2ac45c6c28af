/*
 * Drives the stitching. Each time the needle is dropped on a "NeedleColliderTag" collider, it
 * disables that collider, parks the needle on it, counts the stitch and plays SewAnimation. Start
 * also triggers ForcepBack on the scene's ForcepCollision_Stomach, so that component must exist
 * when this one starts.
 */
using UnityEngine;
using System.Collections;

public class Needle : MonoBehaviour {

	private GameObject bottom_tray;
	public int total_collisions;
	public int current_collision;
	private MoveTool _moveTool;
	public GameObject moving_tool;
	private ForcepCollision_Stomach _forcep;
	private ToolsManager _toolsManager;
	public bool isToolAnimationRun;
	
	void Start()
	{
		bottom_tray = gameObject.transform.parent.gameObject;
		_moveTool = gameObject.GetComponent<MoveTool> ();
		_forcep = FindObjectOfType<ForcepCollision_Stomach> ();
		_forcep.StartCoroutine("ForcepBack");
		_toolsManager = FindObjectOfType<ToolsManager> ();
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.tag == "NeedleColliderTag")
		{
			gameObject.GetComponent<BoxCollider2D>().enabled=false;
			print("how collided");
			collider.enabled=false;
			gameObject.tag = "Untagged";
			gameObject.transform.parent = collider.transform;
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-0.03f,0.33f,0),"time",0.25f,"islocal",true));
			StartCoroutine(SewAnimation(collider.gameObject));
			// The count rises before SewAnimation reaches its check, because the coroutine pauses
			// at its first wait.
			current_collision++;
			moving_tool.GetComponent<BoxCollider2D>().enabled=false;
			collider.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled=false;
			SoundController._SC.PlayStitchesSound();
		}
	}

	IEnumerator SewAnimation(GameObject sew)
	{
		yield return new WaitForSeconds (0.1f);
		SoundController._SC.PlayStitchesSound();
		iTween.RotateTo(gameObject,iTween.Hash("z",-40,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.21f);
		iTween.RotateTo(gameObject,iTween.Hash("z",0,"time",0.2f,"islocal",true,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		
		sew.transform.GetChild(0).gameObject.SetActive(true);
		// Only the stitch that brings current_collision exactly to total_collisions ends the
		// sequence. With a total of 3, stitches one and two send the needle back to bottom_tray
		// and re-enable its collider and moving_tool's collider.
		if(current_collision != total_collisions)
		{
			yield return new WaitForSeconds (0.1f);
			gameObject.transform.parent = bottom_tray.transform;
			gameObject.tag = "MoveToolTag";
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
			gameObject.transform.parent = bottom_tray.transform;
			moving_tool.GetComponent<BoxCollider2D>().enabled = true;
		}
		else if (!isToolAnimationRun) {
			isToolAnimationRun = true;
			_moveTool.StartCoroutine("ToolBack",0.2f);
			_toolsManager.PlayFinishParticles(sew.transform.parent.gameObject,Vector3.zero);
			
		}
	}
}
