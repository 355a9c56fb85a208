using UnityEngine;

/// <summary>
/// One of the seven inventory boxes: the name of the item it shows and whether it is selected.
/// </summary>
public class ItemBox : MonoBehaviour {
	public string itemName;
	public bool isSelected;
}
