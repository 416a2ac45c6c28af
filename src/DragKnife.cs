/*
 * Moves a knife sprite down a cut while the player drags downward, and grows the cut's height at
 * the same time. The "BloodCount" scene uses one set of step sizes and every other scene uses
 * another. When the cut's y scale reaches 1, the tag becomes "Untagged", which stops any further
 * dragging. KnifeBack then returns the knife to its tray and reports the tool out to ToolsManager.
 */
using UnityEngine;
using System.Collections;

public class DragKnife : MonoBehaviour {

	private SpriteRenderer tray_knife;
	public GameObject cut;
	private ToolsManager _toolsManager;
	private Vector2 LastPosition;
	// Use this for initialization
	void Start () {
		tray_knife = gameObject.transform.parent.GetComponent<SpriteRenderer> ();
		_toolsManager = FindObjectOfType<ToolsManager> ();
	}

	void OnMouseDrag()
	{
		if (gameObject.tag != "Untagged")
		{
			// Only the direction matters: any drag event lower than the previous one moves one
			// fixed step, however far the pointer went.
			if (Input.mousePosition.y < LastPosition.y)
			{
				if (cut.transform.localScale.y < 1.0f && Application.loadedLevelName != "BloodCount")
				{
					gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x,gameObject.transform.localPosition.y - 0.015f,0);
					// Starting from a y scale of 0, this takes 77 downward events (77 × 0.013 ≈
					// 1.001).
					cut.transform.localScale = new Vector3 (cut.transform.localScale.x,cut.transform.localScale.y + 0.013f,0);
					if(cut.transform.localScale.y >=1)
					{
						gameObject.tag = "Untagged";
						StartCoroutine(KnifeBack());
					}
				}
			}
		}

		if (gameObject.tag != "Untagged")
		{
			if (Input.mousePosition.y < LastPosition.y)
			{
				if (cut.transform.localScale.y < 1.0f && Application.loadedLevelName == "BloodCount")
				{
					gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x - 0.0007f,gameObject.transform.localPosition.y - 0.025f,0);
					// Starting from 0, this takes 112 downward events (112 × 0.009 = 1.008).
					cut.transform.localScale = new Vector3 (cut.transform.localScale.x,cut.transform.localScale.y + 0.009f,0);
					if(cut.transform.localScale.y >=1)
					{
						gameObject.tag = "Untagged";
						StartCoroutine(KnifeBack());
					}
				}
			}
		}
		LastPosition = Input.mousePosition;
	}

	IEnumerator KnifeBack()
	{
		yield return new WaitForSeconds (0.1f);
		SoundController._SC.particlesEffect ();
		// Reparenting before the tween makes the local zero target the tray's origin.
		this.gameObject.transform.parent = tray_knife.transform; 
		iTween.MoveTo(this.gameObject,iTween.Hash("position",Vector3.zero,"time",0.25f,"islocal",true));
		yield return new WaitForSeconds (0.25f);

		tray_knife.enabled = true;
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.2f);
		_toolsManager.ToolOut();
	}
}
