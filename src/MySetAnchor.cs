/*
 * Pins the object to one of nine edge or centre points of the main camera's view. It computes the
 * world position once on Start and again whenever R is pressed, and ExecuteInEditMode lets Start
 * place it in the editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MySetAnchor : MonoBehaviour {

	public MyAnchorPoint _MyAnchorPoint;
	// Use this for initialization
	void Start () {
		SetAnchorMethod();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.R))
		{
			SetAnchorMethod();
		}
	}
	/// <summary>
	/// Adding a value here needs its own branch in SetAnchorMethod, or the position is left as it
	/// was.
	/// </summary>
	public enum MyAnchorPoint {LeftBottom, RightBottom,TopLeft,TopRight,CenterBottom, CenterTop,CenterLeft,CenterRight,Center}

	void SetAnchorMethod()
	{
		if(_MyAnchorPoint == MyAnchorPoint.LeftBottom)
		{
			// Viewport (0,0) is the bottom-left and (1,1) the top-right of Camera.main; z = 10 is
			// the distance in world units in front of the camera.
			this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0f,0f,10));
		}
		else if(_MyAnchorPoint == MyAnchorPoint.RightBottom)
		{
			this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1,0,10));
		}
		else if(_MyAnchorPoint == MyAnchorPoint.TopLeft)
		{
			this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0,1,10));
		}
		else if(_MyAnchorPoint == MyAnchorPoint.TopRight)
		{
			this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1,1,10));
		}
		else if(_MyAnchorPoint == MyAnchorPoint.CenterBottom)
		{
			this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,0,10));
		}
		else if(_MyAnchorPoint == MyAnchorPoint.CenterTop)
		{
			this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,1,10));
		}
		else if(_MyAnchorPoint == MyAnchorPoint.CenterLeft)
		{
			this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0,0.5f,10));
		}
		else if(_MyAnchorPoint == MyAnchorPoint.CenterRight)
		{
			this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(1,.5f,10));
		}
		else if(_MyAnchorPoint == MyAnchorPoint.Center)
		{
			this.transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.5f,0.5f,10));
		}

	}


}
