using UnityEngine;

/// <summary>
/// A tap area in the 500 x 853 reference space, from its lower-left corner (startPoint) to its
/// upper-right corner (endPoint).
/// </summary>
public class TouchPoint {
	public Vector2 startPoint;
	public Vector2 endPoint;

	public TouchPoint(float x1, float y1, float x2, float y2) {
		startPoint = new Vector2(x1, y1);
		endPoint = new Vector2(x2, y2);
	}
}
