using UnityEngine;

/// <summary>
/// Marks a full-screen picture of the scene (the fading mask, the thank-you and the information
/// window); its object carries the SpriteRenderer that shows it.
/// </summary>
public class Scene : MonoBehaviour {
}
