/*
 * Each frame eases the object toward the cursor's world point, keeping it at most maxDistance from
 * its starting position.
 */
using UnityEngine;

public class LookAtMouse : MonoBehaviour {

	public Camera mainCamera;
	
	public float speed = 5;
	public float maxDistance = 200;

	private Vector3 _origin;
	void Start() {
		_origin = transform.position;
	}
	
	void Update()
	{
		Vector3 mouseInWorldposition = mainCamera.ScreenPointToRay (Input.mousePosition).origin;
		Vector3 direction =  mouseInWorldposition - _origin;
		direction = Vector3.ClampMagnitude (direction,maxDistance);
		// With speed 5 at 60 fps, t is about 0.083, so each frame closes about 8% of the remaining
		// gap.
		transform.position = Vector3.Lerp(transform.position,_origin + direction, speed * Time.deltaTime);
	}
}
