/*
 * Scales the sprite uniformly so its width fills the orthographic camera's visible width, and
 * publishes 1 minus that scale in MyConstants.RESIZE_DIFF.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaleWidthToScreenWidth : MonoBehaviour {


	SpriteRenderer sr;
	public float diff;
	// Use this for initialization
	void Start () 
	{
		Resize();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.R))
		{
			Resize();
		}
	}

	void Resize()
	{
		sr = GetComponent<SpriteRenderer>();

		if (sr == null)
		{
			return;
		}

		transform.localScale = new Vector3(1,1,1);
		
		float width = sr.sprite.bounds.size.x;

		float worldScreenHeight = Camera.main.orthographicSize * 2;

		// With orthographicSize 5 on a 1920×1080 screen, a height of 10 gives a width of 10 / 1080
		// × 1920 ≈ 17.78; a sprite 20 wide then gets scale 0.889 and RESIZE_DIFF 0.111.
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

		Vector3 theScale = transform.localScale;
		theScale.x = worldScreenWidth / width;

		MyConstants.RESIZE_DIFF = 1-theScale.x;

		print(MyConstants.RESIZE_DIFF);
		transform.localScale = new Vector3(theScale.x,theScale.x,0);

	}
}
