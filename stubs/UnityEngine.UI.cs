// Stand-in for the Unity UI types the game calls; nothing is drawn. The player hands in button
// clicks by calling the game's handlers.
using UnityEngine;

namespace UnityEngine.UI {
	public class Button : MonoBehaviour {
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}
}
