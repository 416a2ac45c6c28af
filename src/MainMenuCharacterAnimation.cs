using UnityEngine;

public class MainMenuCharacterAnimation : MonoBehaviour
{
    public GameObject character;

    /// <summary>
    ///     Shows the character and plays its animation.
    /// </summary>
	public void showCharacter()
    {

        // Activated first, because an animation on an inactive object does not play.
        character.SetActive(true);
        var _animation = character.GetComponent<Animation>();
        // If no clip is named characterAnimation, the indexer returns null and the name access
        // throws.
        _animation.Play(_animation["characterAnimation"].name);
    }
}
