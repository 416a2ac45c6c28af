/*
 * Lets a tray tool be dragged onto the scene and returned. Pressing swaps the tray image for the
 * enlarged moving child, turns the tool to begin_rot and shows the hints. Releasing tweens it back
 * to returnPosition at end_rot and swaps the images back. ToolBack is started by name, as Cotton
 * does when a task is done. It returns the tool, then asks ToolsManager for the next tool, or ends
 * the game when isLastTool is set.
 */
using UnityEngine;
using System.Collections;

public class MoveTool : MonoBehaviour {
	public Vector3 returnPosition;
	public float begin_rot;
	public float end_rot;

	private GameObject bottom_tray;
	private GameObject moving_tool;
	private SpriteRenderer tray_img;
	public GameObject[] hints;

	private Vector3 scale;

	ToolsManager _toolManager;

	public bool isLastTool;
	public bool isSwitchScene;

	// Use this for initialization
	void Start () {
		bottom_tray = transform.parent.gameObject;
		tray_img    = gameObject.GetComponent<SpriteRenderer>();
		moving_tool = transform.GetChild(0).gameObject;
		// The child's scale is captured once so ChangeImages can undo the RESIZE_DIFF enlargement.
		scale       = moving_tool.transform.localScale;

		_toolManager = FindObjectOfType<ToolsManager>();
	}

	private bool canMove;

	void OnMouseDown() {
		if (gameObject.tag != "Untagged") {
			tray_img.enabled          = false;
			moving_tool.SetActive(true);

			moving_tool.transform.localScale    = new Vector3(scale.x + MyConstants.RESIZE_DIFF, scale.y + MyConstants.RESIZE_DIFF);

			iTween.RotateTo(gameObject, iTween.Hash("z", begin_rot, "time", 0.25, "islocal", true));
			canMove = true;

			for (int i = 0; i < hints.Length; i++) {
				hints[i].SetActive(true);
			}

			GetComponent<BoxCollider2D>().enabled = false;
		}
	}

	void OnMouseDrag() {
		if (gameObject.tag != "Untagged" && canMove) {
			gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f));
		}
	}

	void OnMouseUp() {
		if (gameObject.tag != "Untagged") {
			iTween.MoveTo(gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
			iTween.RotateTo(gameObject, iTween.Hash("z", end_rot, "time", 0.25, "islocal", true));
			Invoke("ChangeImages", 0.23f);
			GetComponent<BoxCollider2D>().enabled = true;

			for (int i = 0; i < hints.Length; i++) {
				hints[i].SetActive(false);
			}
		}
	}

	IEnumerator ToolBack(float delay) {
		yield return new WaitForSeconds(delay);

		// Reparenting to the tray makes returnPosition local to the tray again before the tween
		// back.
		this.gameObject.transform.parent = bottom_tray.transform;

		iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", end_rot, "time", 0.25, "islocal", true));
		Invoke("ChangeImages", 0.23f);
		yield return new WaitForSeconds(0.2f);
		// ToolOut picks the next tool; the last tool calls GameplayEnd 0.3 s later instead.
		if(!isLastTool) {
			_toolManager.ToolOut();
		}
		else {
			_toolManager.Invoke("GameplayEnd", 0.3f);
		}

	}

	void ChangeImages() {
		tray_img.enabled = true;
		moving_tool.SetActive(false);
		moving_tool.transform.localScale = scale;
	}
}
