// Stand-in for the NGUI UI library (Tasharen), called members only: the types and members the
// NGUI deck builder calls (DeckBuilderNGUI, DragDropItemDeckBuilderNGUI, LoadingDeckBuilderNGUI,
// NGUIScaleRoot). Nothing is rendered. Labels keep their text and show it through the GUI
// stand-in (GUIRecord) each frame; scroll bars keep their values (0..1); a button's isEnabled is
// its collider's; a grid lays its active children out in a row as NGUI does; TweenColor goes from
// `from` to `to` over `duration` seconds of simulated time (at once if 0). NGUI's own events
// (OnPress, OnDrag, ...) reach the game's scripts as SendMessage calls, as UICamera sends them.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";

	void OnGUI()
	{
		if (!string.IsNullOrEmpty(text))
			GUI.Label(new Rect(0, 0, 0, 0), text);
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled {
		get { Collider col = collider; return col != null && col.enabled; }
		set { Collider col = collider; if (col != null) col.enabled = value; }
	}
}

public class UIScrollBar : MonoBehaviour
{
	float mScroll, mSize = 1f;

	public float scrollValue { get { return mScroll; } set { mScroll = Mathf.Clamp01(value); } }
	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}

public class UIDraggablePanel : MonoBehaviour
{
	public float scrollWheelFactor;
}

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f, cellHeight = 200f;
	public int maxPerLine;

	public void Reposition()
	{
		int x = 0, y = 0;
		for (int i = 0; i < transform.childCount; i++) {
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf)
				continue;
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, t.localPosition.z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; y++; }
		}
	}
}

public class UIPopupList : MonoBehaviour
{
	public string selection = "";
	public bool isOpen { get { return false; } }
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

public static class UICamera
{
	// -1 is the left mouse button, 0 and up are touches.
	public static int currentTouchID = -1;
}

public class TweenColor : MonoBehaviour
{
	public Color from = Color.white, to = Color.white;
	public float duration = 1f;
	float factor;

	public Color color {
		get {
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) return w.color;
			return renderer != null ? renderer.material.color : Color.white;
		}
		set {
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.color = value;
			else if (renderer != null) renderer.material.color = value;
		}
	}

	void Update()
	{
		factor = duration > 0f ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1f;
		color = Color.Lerp(from, to, factor);
		if (factor >= 1f)
			enabled = false;
	}
}
