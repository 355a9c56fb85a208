using UnityEngine;

/// <summary>
/// The layers the scene is drawn on, each an object with a SpriteRenderer: the base and nine
/// overlays above it.
/// </summary>
public class SceneLayers : MonoBehaviour {
	public GameObject baseLayer;
	public GameObject overLay1, overLay2, overLay3, overLay4, overLay5, overLay6, overLay7, overLay8, overLay9;
}
