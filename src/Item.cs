using UnityEngine;

/// <summary>
/// An item of the room: its name, its status (0 in the room, 1 owned, 2 on a shelf, 3 in the
/// microwave, 9 used up) and the small picture shown in an item box.
/// </summary>
public class Item : MonoBehaviour {
	public string itemName;
	public int itemStatus;
	public Sprite itemImageSmall;
}
