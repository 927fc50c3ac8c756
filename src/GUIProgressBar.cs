using UnityEngine;

// The update screen's download bar: a box across the given rect, filled to percent (0..1).
public class GUIProgressBar : MonoBehaviour
{
	public float percent;

	Rect barRect;

	public void SetBarSize(Rect rect)
	{
		barRect = rect;
	}

	public void DrawBar()
	{
		GUI.Box(barRect, string.Empty);
		GUI.Box(new Rect(barRect.x, barRect.y, barRect.width * Mathf.Clamp01(percent), barRect.height), Mathf.RoundToInt(percent * 100f) + "%");
	}
}
