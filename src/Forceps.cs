/*
 * Drives the drag of the forceps in two turns from one tray icon. Until ForcepCollision_Blood sets
 * hasTopCollided, presses move forcep_right; after that they move forcep_left. Pressing hides the
 * tray image and shows the enlarged half with its hint, and dragging moves it under the pointer.
 * Releasing tweens it back to returnPosition before ChangeImages hides it and restores the tray
 * image. All input is ignored once the tag is Untagged.
 */
using UnityEngine;


public class Forceps : MonoBehaviour {
	public Vector3 returnPosition;
	private GameObject bottom_tray;
	private GameObject moving_tool;
	private SpriteRenderer tray_img;
	public GameObject forcep_right;
	public GameObject forcep_left;
	public GameObject hint_top;
	public GameObject hint_bottom;
	public bool hasTopCollided;
	private bool canMove;
	private Vector2 scale = new Vector2(0.85f, 0.85f);

	// Use this for initialization
	void Start () {
		bottom_tray = transform.parent.gameObject;
		tray_img = gameObject.GetComponent<SpriteRenderer>();
		moving_tool = transform.GetChild(0).gameObject;
	}


	void OnMouseDown() {
		if (gameObject.tag != "Untagged") {
			canMove = true;
			tray_img.enabled = false;
			if (!hasTopCollided) {
				// The dragged half is enlarged by RESIZE_DIFF while held, and ChangeImages
				// restores it to scale.
				forcep_right.transform.localScale = new Vector2(scale.x + MyConstants.RESIZE_DIFF, scale.y + MyConstants.RESIZE_DIFF);
				forcep_right.SetActive(true);
				hint_top.SetActive(true);
				// A tween still running from the last release would fight the drag, so it is
				// removed.
				if (forcep_right.GetComponent<iTween>()) {
					Destroy(forcep_right.GetComponent<iTween>());
				}
			}
			else {
				forcep_left.SetActive(true);
				hint_bottom.SetActive(true);
				forcep_left.transform.localScale = new Vector2(scale.x + MyConstants.RESIZE_DIFF, scale.y + MyConstants.RESIZE_DIFF);
				if (forcep_left.GetComponent<iTween>()) {
					Destroy(forcep_left.GetComponent<iTween>());
				}
			}
		}
	}

	void OnMouseDrag() {
		if (gameObject.tag != "Untagged") {
			if (!hasTopCollided) {
				// Depth 10 places the point 10 units in front of the main camera.
				forcep_right.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
			} else {
				forcep_left.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
			}
		}
	}

	void OnMouseUp() {
		if (gameObject.tag != "Untagged") {
			if (!hasTopCollided) {
				iTween.MoveTo(forcep_right, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
					hint_top.SetActive(false);
			} else {
				iTween.MoveTo(forcep_left, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
				// The right half may have snapped onto its slot during this drag, so its hint goes too.
				hint_top.SetActive(false);
				hint_bottom.SetActive(false);
			}
	
			// 0.23 s falls just inside the 0.25 s return tween, so the half is swapped for the
			// tray image as it arrives.
			Invoke("ChangeImages", 0.23f);
		}
	}

	void ChangeImages() {
		tray_img.enabled = true;

		if(!hasTopCollided) {
			forcep_right.SetActive(false);
			forcep_right.transform.localScale = scale;
		}
		else {
			forcep_left.SetActive(false);
			forcep_left.transform.localScale = scale;
		}
	}
}
