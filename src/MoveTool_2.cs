/*
 * Works like MoveTool for a tool drawn with a UI Image instead of a SpriteRenderer. A press
 * enlarges the moving child and shows hints, a drag follows the pointer, and a release tweens it
 * back. ToolBack returns the tool and calls ToolsManager.ToolOut. Unlike MoveTool, it never
 * toggles a collider and has no last-tool case. It also hides the hints only in ChangeImages, 0.23
 * s after release.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MoveTool_2 : MonoBehaviour {
	public Vector3 returnPosition;
	public float begin_rot;
	public float end_rot;

	private GameObject bottom_tray;
	private GameObject moving_tool;
	private Image tray_img;
	public GameObject[] hints;

	private Vector3 scale;

	ToolsManager _toolManager;

	// Use this for initialization
	void Start () {
		bottom_tray = transform.parent.gameObject;
		tray_img    = gameObject.GetComponent<Image>();
		moving_tool = transform.GetChild(0).gameObject;
		scale       = moving_tool.transform.localScale;

		_toolManager = FindObjectOfType<ToolsManager>();
	}

	private bool canMove;

	/// <summary>
	/// Public, so these handlers can also be called directly, not only by Unity's mouse messages.
	/// </summary>
	public void OnMouseDown() {


		if (gameObject.tag != "Untagged") {
			tray_img.enabled          = false;
			moving_tool.SetActive(true);

			moving_tool.transform.localScale    = new Vector3(scale.x + MyConstants.RESIZE_DIFF, scale.y + MyConstants.RESIZE_DIFF);

			iTween.RotateTo(gameObject, iTween.Hash("z", begin_rot, "time", 0.25, "islocal", true));
			canMove = true;

			for (int i = 0; i < hints.Length; i++) {
				hints[i].SetActive(true);
			}
		
		}
	}





	public void OnMouseDrag() {
		if (gameObject.tag != "Untagged" && canMove) {
			gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
		}
	}

	public void OnMouseUp() {

		if (gameObject.tag != "Untagged") {
			iTween.MoveTo(gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
			iTween.RotateTo(gameObject, iTween.Hash("z", end_rot, "time", 0.25, "islocal", true));
			Invoke("ChangeImages", 0.23f);
		}
	}

	IEnumerator ToolBack(float delay) {
		yield return new WaitForSeconds(delay);

		this.gameObject.transform.parent = bottom_tray.transform;

		iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", end_rot, "time", 0.25, "islocal", true));
		Invoke("ChangeImages", 0.23f);
		// The tool is now a child of bottom_tray, so ToolOut's tray slide carries it off screen as
		// well.
		yield return new WaitForSeconds(0.2f);
		_toolManager.ToolOut();
	}

	void ChangeImages() {
		tray_img.enabled = true;
		moving_tool.SetActive(false);
		moving_tool.transform.localScale = scale;

		for (int i = 0; i < hints.Length; i++) {
			hints[i].SetActive(false);
		}
	}
}
