using UnityEngine;

// Lets the player drag a card (its target transform) with the mouse while enabled; GameManager knows what is dragged.
public class UIDragCard : MonoBehaviour
{
	public Transform target;

	Vector3 lastMouse;

	void OnMouseDown()
	{
		if (!enabled) return;
		lastMouse = Input.mousePosition;
		GameManager.isCardDraging = true;
		GameManager.cardDragingObj = gameObject;
	}

	void OnMouseDrag()
	{
		if (!enabled || target == null) return;
		Vector3 delta = Input.mousePosition - lastMouse;
		lastMouse = Input.mousePosition;
		target.position += new Vector3(delta.x, delta.y, 0f);
	}

	void OnMouseUp()
	{
		GameManager.isCardDraging = false;
		GameManager.cardDragingObj = null;
	}
}
