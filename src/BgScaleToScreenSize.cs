/*
 * Stretches this object's sprite so it exactly covers the main orthographic camera's view. It runs
 * on start, in the editor as well, and again whenever R is pressed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BgScaleToScreenSize : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		Resize();
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.R))
		{
			Resize();
		}
	}
	SpriteRenderer sr;
	void Resize()
	{
		sr = GetComponent<SpriteRenderer>();
		if (sr == null) return; //Error.

		transform.localScale = new Vector3(1, 1, 1);

		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;

		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		// Example: orthographic size 5 gives a world height of 10. On a 1920x1080 screen the width
		// is 10/1080*1920 ≈ 17.78, so an 8-unit-wide sprite gets an x scale of about 2.22.
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

		Vector3 xWidth = transform.localScale;
		xWidth.x = worldScreenWidth / width;
		transform.localScale = xWidth;

		Vector3 yWidth = transform.localScale;
		yWidth.y = worldScreenHeight / height;
		transform.localScale = yWidth;
	}
}
