/*
 * Pins this object to a screen corner, edge or centre each frame through the main camera's
 * viewport.
 */
using UnityEngine;

public class AlignWithCornerOfScreen : MonoBehaviour {

	public bool alignToTop;
	public bool alignToBottom;

	public bool alignToLeft;
	public bool alignToRight;

	// Use this for initialization
	void Awake () {
		Update();
	}
	
	// Update is called once per frame
	void Update () {

		var viewportPosition = transform.localPosition;

		// Top beats bottom and left beats right; z stays from localPosition as the camera
		// distance, so top plus left gives (0, 1, z).
		if(alignToTop) {
			viewportPosition.y = 1;
		}
		else if(alignToBottom) {
			viewportPosition.y = 0;
		}
		else {
			viewportPosition.y = 0.5f;
		}

		if(alignToLeft) {
			viewportPosition.x = 0;
		}
		else if(alignToRight) {
			viewportPosition.x = 1;
		}
		else {
			viewportPosition.x = 0.5f;
		}
		transform.position = Camera.main.ViewportToWorldPoint(viewportPosition);


	}
}
