/*
 * Handles the two halves of a forceps landing on their drop points on the stomach. Each half locks
 * onto its collider, shrinks, and hides the sprite on that collider's first child. The left half
 * also untags the tray and starts ForcepAnimation. After one second, ForcepAnimation spreads f_top
 * and f_bottom, widens the cut, starts SwitchScene's "SwitchToZoomScene" and reports the tool out.
 * ForcepBack is started by name from Needle.Start. It closes the halves, narrows the cut, and then
 * slides both halves far out.
 */
using UnityEngine;
using System.Collections;

public class ForcepCollision_Stomach : MonoBehaviour {

	private GameObject tray_forcep;
	public GameObject f_top,f_bottom;
	private Forceps _forcep;
	private ToolsManager _toolManager;
	public GameObject cut;
	private SwitchScene _switchScene;
	public Vector3 top_position,bottom_pos;

	// Use this for initialization
	void Start () {
		tray_forcep = gameObject.transform.parent.parent.gameObject;
		_forcep = FindObjectOfType<Forceps> ();
		_toolManager = FindObjectOfType<ToolsManager> ();
		_switchScene = FindObjectOfType<SwitchScene> ();
	}

	void OnTriggerEnter2D (Collider2D collider)
	{
		if (gameObject.name == "forcep_right" && collider.name == "ForcepColl_right")
		{
			_forcep.hasTopCollided = true;
			// Both colliders are disabled, so each pair can trigger only once.
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			collider.GetComponent<BoxCollider2D> ().enabled = false;
			// Reparenting before the tween makes the target position relative to the collider.
			gameObject.transform.parent = collider.transform;
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3(0.65f,0f,0f), "time", 0.25, "islocal", true));
			gameObject.transform.localScale = new Vector3 (0.34f,0.34f,0.34f);

			collider.transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;

			SoundController._SC.PlayCollisionSound();

		}
		else if (gameObject.name == "forcep_left" && collider.name == "ForcepColl_left")
		{
			tray_forcep.tag = "Untagged";
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
			collider.GetComponent<BoxCollider2D> ().enabled = false;
			gameObject.transform.parent = collider.transform;
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3(-0.65f,0f,0f), "time", 0.25, "islocal", true));
			SoundController._SC.PlayCollisionSound();
			StartCoroutine (ForcepAnimation());

			gameObject.transform.localScale = new Vector3 (0.34f,0.34f,0.34f);

			collider.transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;

			SoundController._SC.PlayCollisionSound();
		}
	}

	IEnumerator ForcepAnimation()
	{
		yield return new WaitForSeconds (1f);
		// The halves open from the ±0.65 positions they were placed at to ±0.75, while the cut
		// widens to an x scale of 1.
		iTween.MoveTo (f_top, iTween.Hash ("x", 0.75f, "time", 0.7f, "islocal", true));
		iTween.MoveTo (f_bottom, iTween.Hash ("x", -0.75f, "time", 0.7f, "islocal", true));
		iTween.ScaleTo (cut, iTween.Hash ("x", 1, "time", 0.7f, "islocal", true));
		_switchScene.StartCoroutine ("SwitchToZoomScene",0.1f);
		_toolManager.ToolOut ();
		SoundController._SC.particlesEffect ();
	}

	IEnumerator ForcepBack()
	{
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (f_top, iTween.Hash ("x", 0.65f, "time", 0.7f, "islocal", true));
		iTween.MoveTo (f_bottom, iTween.Hash ("x", -0.65f, "time", 0.7f, "islocal", true));
		iTween.ScaleTo (cut, iTween.Hash ("x", 0.2f, "time", 0.7f, "islocal", true));
		yield return new WaitForSeconds (0.7f);
		// An x of ±6 moves both halves well beyond their ±0.65 working positions.
		iTween.MoveTo (f_top, iTween.Hash ("x", 6, "time", 0.5f, "islocal", true));
		iTween.MoveTo (f_bottom, iTween.Hash ("x", -6f, "time", 0.5f, "islocal", true));
		SoundController._SC.PlayPopupWooshSound();
	}

}
