/*
 * Sequences the tools on the bottom tray, walking tools by tool_no. ToolIn slides the tray in and
 * activates the current tool. EnableTool then pulses it and tags it MoveToolTag, and that tag is
 * what lets the drag scripts accept input. ToolOut slides the tray out, advances tool_no and calls
 * ToolIn again. After the last tool, GameplayEnd replaces that cycle and brings in WellDone.
 */
using UnityEngine;
using System.Collections;

public class ToolsManager : MonoBehaviour {
	public GameObject[] tools;
	public int tool_no;
	private GameObject curr_tool;

	public GameObject bottom_tray;
	public GameObject WellDone;

	public ParticleSystem FinishParticles;

	void Start () {
		SoundController._SC.PlayBgMusic();
	}

	public void FirstTool() {
		bottom_tray.transform.localPosition = new Vector3(8, 0, 0);
		bottom_tray.GetComponent<SpriteRenderer>().enabled = true;
		ToolIn();

	}

	public void ToolIn() {
		curr_tool = tools[tool_no];
		iTween.MoveTo(bottom_tray, iTween.Hash("x", 0, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		if (tool_no != 0) {
			tools[tool_no - 1].SetActive(false);
		}
		curr_tool.SetActive(true);

		StartCoroutine(EnableTool());
	}

	IEnumerator EnableTool() {
		yield return new WaitForSeconds(0.7f);

		// A PingPong TweenScale of 0.15 s runs for 0.6 s, about two grow-and-shrink cycles of 0.2
		// units, before the tool is made usable.
		Vector3 scale = curr_tool.transform.localScale;
		TweenScale tween = curr_tool.AddComponent<TweenScale>();
		tween.from = scale;
		tween.to   = new Vector2(scale.x + 0.2f, scale.y + 0.2f);
		tween.duration = 0.15f;
		tween.enabled  = true;
		tween.style = UITweener.Style.PingPong;
		yield return new WaitForSeconds(0.6f);
		curr_tool.transform.GetComponent<SpriteRenderer>().color = Color.white;
		tween.enabled = false;
		Destroy(tween);
		curr_tool.tag = "MoveToolTag";
	}

	public void ToolOut() {
		iTween.MoveTo(bottom_tray, iTween.Hash("x", 8, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
		tool_no++;
		Debug.Log("it runs");
		// The delay comes from the next tool: 2 s if its MoveTool has isSwitchScene, otherwise 1
		// s. For example, tool_no 2 becomes 3 and tools[3] decides.
		if(tools[tool_no].GetComponent<MoveTool>() != null) {
			if (tools[tool_no].GetComponent<MoveTool>().isSwitchScene ) {
				Invoke("ToolIn", 2f);
			}
			else {
				Invoke("ToolIn", 1f);
			}
		}
		else {
			Invoke("ToolIn", 1f);
		}
	}

	public void GameplayEnd() {
		print("Gameplay End");
		iTween.MoveTo(bottom_tray, iTween.Hash("x", 8, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
		Invoke("ShowWellDone", 1.5f);
	
	}

	private void ShowWellDone() {
		iTween.MoveTo(this.WellDone, iTween.Hash("y", 0, "time", 1, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
		SoundController._SC.PlayGoodJobSound();
	}

	public void PlayFinishParticles(GameObject collider, Vector3 pos) {
		SoundController._SC.particlesEffect();
		FinishParticles.transform.parent = collider.transform;
		FinishParticles.transform.localPosition = pos;
		FinishParticles.Play();
	}
}
