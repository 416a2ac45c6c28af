/*
 * Counts dirt spots wiped by the cotton tool. Each trigger contact with a CottonColliderTag sprite
 * fades that sprite by 0.1 alpha. A contact after its alpha has gone negative marks the spot
 * cleaned and plays ToolsManager's finish particles on it. When the cleaned count equals
 * total_collisions, the tool is untagged to stop input, and MoveTool.ToolBack returns it to the
 * tray.
 */
using UnityEngine;
using System.Collections;

public class Cotton : MonoBehaviour {

	public Vector3 returnPosition;
	private GameObject bottom_tray;
	private GameObject moving_tool;
	private SpriteRenderer tray_img;

	public int total_collisions;
	public int current_collision;

	ToolsManager _toolManager;

	public GameObject hint;

	MoveTool _moveTool;


	// Use this for initialization
	void Start () {
		bottom_tray = transform.parent.gameObject;
		tray_img = gameObject.GetComponent<SpriteRenderer>();
		moving_tool = transform.GetChild(0).gameObject;
		_toolManager = FindObjectOfType<ToolsManager>();
		_moveTool = gameObject.GetComponent<MoveTool>();
	}



	void OnTriggerEnter2D(Collider2D collider) {
		if (collider.tag == "CottonColliderTag") {
			SpriteRenderer s = collider.GetComponent<SpriteRenderer>();
			Color c = s.color;
			SoundController._SC.PlayCottonBudrubbingSound();
			// Starting from alpha 1, float steps of 0.1 stay at or above zero for eleven contacts,
			// so a fully opaque spot takes about a dozen contacts before it counts.
			if (c.a >= 0) {
				c.a = c.a - 0.1f;
				s.color = c;
				SoundController._SC.PlayCottonBudrubbingSound();
			}
			else {
				current_collision++;
				collider.enabled = false;
				collider.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color (1,1,1,0);
				collider.transform.GetChild(0).gameObject.SetActive(false);
				if (Application.loadedLevelName != "BloodCount") {
					_toolManager.PlayFinishParticles(collider.gameObject, Vector3.zero);
				} else {
					_toolManager.PlayFinishParticles(collider.gameObject, new Vector3(0, -1.5f, 0));
				}

				// Equality is tested, so total_collisions must match the number of spots.
				if(current_collision == total_collisions) {
					print("Dirt Cleaned!");
					gameObject.tag = "Untagged";
					_moveTool.StartCoroutine("ToolBack", 0.2f);
				}
			}
		}
	}

	IEnumerator CottonBack() {
		iTween.MoveTo(this.gameObject, iTween.Hash("position", returnPosition, "time", 0.25, "islocal", true));
		iTween.RotateTo(moving_tool, iTween.Hash("z", 45, "time", 0.25, "islocal", true, "delay", 0.5f));
		Invoke("ChangeImages", 0.23f);
		yield return new WaitForSeconds(0.5f);
		_toolManager.ToolOut();
	}




}
