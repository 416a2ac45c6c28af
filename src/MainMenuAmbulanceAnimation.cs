using UnityEngine;

public class MainMenuAmbulanceAnimation : MonoBehaviour {
	public GameObject ambulance;

	/// <summary>
	/// Shows the ambulance and plays its animation.
	/// </summary>

	public void showAmbulance(){

		// Activated first, because an animation on an inactive object does not play.
		ambulance.SetActive (true);
		Animation _animation = ambulance.GetComponent<Animation> ();
		// If no clip is named Ambulance2Animation, the indexer returns null and the name access
		// throws.
		_animation.Play (_animation ["Ambulance2Animation"].name);
	}


}
