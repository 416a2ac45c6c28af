/*
 * Snaps the two forceps halves onto their target slots and plays the closing cut. The component
 * sits on both halves and acts by name. When the right half meets ForcepColl_right it sets
 * Forceps.hasTopCollided, which makes Forceps drag the left half next. When the left half meets
 * ForcepColl_left it untags the grandparent object and starts ForcepAnimation, which closes the
 * jaws, widens the cut, switches to the second zoom scene and sends the tool tray out.
 */
using UnityEngine;
using System.Collections;

public class ForcepCollision_Blood : MonoBehaviour {
	private GameObject tray_forcep;

	public GameObject f_top;
	public GameObject f_bottom;
	Forceps _forcep;
	ToolsManager _toolManager;
	public GameObject cut;
	SwitchScene _switchScene;

	public Vector3 top_position;
	public Vector3 bottom_pos;

	void Start () {
		tray_forcep = transform.parent.parent.gameObject;
		_forcep     = FindObjectOfType<Forceps>();
		_toolManager = FindObjectOfType<ToolsManager>();
		_switchScene = FindObjectOfType<SwitchScene>();
	}

	void OnTriggerEnter2D(Collider2D collider) {
		if (this.name == "forcep_right" && collider.name == "ForcepColl_right") {
			_forcep.hasTopCollided = true;

			// Both colliders go off so the snap fires only once, and reparenting makes the local
			// target (0.65, 0, 0) an offset from the slot.
			GetComponent<BoxCollider2D>().enabled = false;
			collider.GetComponent<BoxCollider2D>().enabled = false;
			transform.parent = collider.transform;
			iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(0.65f, 0, 0), "time", 0.25, "islocal", true));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 85, "time", 0.25, "islocal", true));
			transform.localScale = new Vector3(0.34f,0.34f,0.34f);
			collider.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;

			SoundController._SC.PlayCollisionSound();
		} else if (this.name == "forcep_left" && collider.name == "ForcepColl_left") {
			tray_forcep.tag = "Untagged";

			GetComponent<BoxCollider2D>().enabled = false;
			collider.GetComponent<BoxCollider2D>().enabled = false;
			transform.parent = collider.transform;
			iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(-0.65f, 0, 0), "time", 0.25, "islocal", true));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 85, "time", 0.25, "islocal", true));
			SoundController._SC.PlayCollisionSound();
			StartCoroutine(ForcepAnimation());

			transform.localScale = new Vector3(0.34f,0.34f,0.34f);
			collider.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;

			SoundController._SC.PlayCollisionSound();
		}
	}

	IEnumerator ForcepAnimation() {
		// The 1 s wait lets the left half's 0.25 s snap tweens finish before the jaws move. The
		// scene switch then waits 0.1 s more, plus its own 1 s fade.
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(f_top, iTween.Hash("x", 0.9f, "time", 0.7f, "islocal", true));
		iTween.MoveTo(f_bottom, iTween.Hash("x", -0.95f, "time", 0.7f, "islocal", true));
		iTween.ScaleTo(cut, iTween.Hash("x", 1, "time", 0.7f, "islocal", true));
		_switchScene.StartCoroutine("SwitchToZoomScene_2", 0.1f);
		_toolManager.ToolOut();
		SoundController._SC.particlesEffect();
	}

	IEnumerator ForcepBack() {
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(f_top, iTween.Hash("x", 0.65f, "time", 0.7f, "islocal", true));
		iTween.MoveTo(f_bottom, iTween.Hash("x", -0.65f, "time", 0.7f, "islocal", true));
		iTween.ScaleTo(cut, iTween.Hash("x", 0.2f, "time", 0.7f, "islocal", true));

		yield return new WaitForSeconds(0.7f);

		iTween.MoveTo(f_top, iTween.Hash("x", 6, "time", 0.5f, "islocal", true));
		iTween.MoveTo(f_bottom, iTween.Hash("x", -6f, "time", 0.5f, "islocal", true));
		SoundController._SC.PlayPopupWooshSound();

	}


}
