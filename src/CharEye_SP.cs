using UnityEngine;

/// <summary>
/// The character's eye in the sprite scenes; Knife keeps a reference to it.
/// </summary>
public class CharEye_SP : MonoBehaviour {
}
