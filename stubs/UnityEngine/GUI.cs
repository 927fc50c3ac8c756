// Stand-in for the Unity engine: immediate-mode GUI (GUI, GUILayout, GUILayoutUtility,
// GUIStyle, GUISkin, Event) and GUIRecord (stand-in only).
// Nothing is drawn. Each control is recorded in GUIRecord (kind, text, rect) for the frame;
// buttons and toggles answer presses queued with GUIRecord.Press(label) or PressAt(index), text fields answer
// text queued with GUIRecord.Type(...).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public static class GUIRecord
	{
		public class Entry
		{
			public string kind;   // Label, Button, Box, Texture, TextField, TextArea, Toggle, Window
			public string text;   // the text, or the texture's name
			public Rect rect;
			public int depth;
			public bool value;    // a toggle's state

			public override string ToString() { return kind + " \"" + text + "\""; }
		}

		// Controls of the frame being drawn, and of the last complete frame.
		public static List<Entry> Current = new List<Entry>();
		public static List<Entry> Last = new List<Entry>();
		// Presses that matched no button in the frame they were meant for.
		public static List<string> Missed = new List<string>();

		static List<string> armed = new List<string>();
		static List<string> active = new List<string>();
		static Dictionary<int, string> typedNext = new Dictionary<int, string>();
		static Dictionary<int, string> typed = new Dictionary<int, string>();
		static int fieldIndex;
		static int armedIndex = -1, activeIndex = -1, buttonIndex;
		internal static bool frameOpen, passive;

		// The next frame's first button or toggle whose text equals label is pressed (once).
		public static void Press(string label)
		{
			armed.Add(label);
		}

		// The next frame's index-th button or toggle, counting from 0, is pressed (for buttons
		// without text, such as the world map's quests).
		public static void PressAt(int index)
		{
			armedIndex = index;
		}

		// The next frame's first text field (or area) returns text.
		public static void Type(string text)
		{
			Type(0, text);
		}

		// The next frame's fieldIndex-th text field (or area), counting from 0, returns text.
		public static void Type(int fieldIndex, string text)
		{
			typedNext[fieldIndex] = text;
		}

		public static void Clear()
		{
			Current.Clear();
			Last.Clear();
			Missed.Clear();
			armed.Clear();
			active.Clear();
			typed.Clear();
			typedNext.Clear();
			armedIndex = activeIndex = -1;
			frameOpen = false;
			passive = false;
		}

		// Whether the last complete frame showed a control with that text.
		public static bool Shows(string text)
		{
			foreach (Entry e in Last)
				if (e.text == text)
					return true;
			return false;
		}

		// Whether the last frame showed a control whose text contains the part.
		public static bool ShowsPart(string part)
		{
			foreach (Entry e in Last)
				if (e.text != null && e.text.Contains(part))
					return true;
			return false;
		}

		public static List<string> Buttons()
		{
			List<string> list = new List<string>();
			foreach (Entry e in Last)
				if (e.kind == "Button" || e.kind == "Toggle")
					list.Add(e.text);
			return list;
		}

		// The last frame as text, one control a line.
		public static string Describe()
		{
			StringBuilder sb = new StringBuilder();
			foreach (Entry e in Last)
				if (!string.IsNullOrEmpty(e.text))
					sb.AppendLine(e.ToString());
			return sb.ToString();
		}

		internal static void BeginFrame()
		{
			Current = new List<Entry>();
			active = armed;
			armed = new List<string>();
			typed = typedNext;
			typedNext = new Dictionary<int, string>();
			fieldIndex = 0;
			activeIndex = armedIndex;
			armedIndex = -1;
			buttonIndex = 0;
			frameOpen = true;
		}

		internal static void EndFrame()
		{
			Last = Current;
			Missed.AddRange(active);
			active = new List<string>();
			typed.Clear();
			frameOpen = false;
		}

		internal static Entry Add(string kind, string text, Rect rect)
		{
			if (passive)
				return new Entry();
			Entry e = new Entry();
			e.kind = kind;
			e.text = text ?? string.Empty;
			e.rect = rect;
			e.depth = GUI.depth;
			Current.Add(e);
			GUILayoutUtility.lastRect = rect;
			return e;
		}

		internal static bool TakePress(string text)
		{
			if (passive)
				return false;
			int index = frameOpen ? buttonIndex++ : -2;
			if (!GUI.enabled)
				return false;
			if (index == activeIndex) {
				activeIndex = -1;
				GUI.changed = true;
				return true;
			}
			List<string> queue = frameOpen ? active : armed;
			if (!queue.Remove(text ?? string.Empty))
				return false;
			GUI.changed = true;
			return true;
		}

		internal static string TakeText(string value)
		{
			if (passive)
				return value;
			int index = fieldIndex++;
			Dictionary<int, string> queue = frameOpen ? typed : typedNext;
			string text;
			if (queue.TryGetValue(index, out text)) {
				queue.Remove(index);
				GUI.changed = true;
				return text;
			}
			return value;
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Used = 12 }

	public class Event
	{
		/// <summary>
		/// Event.current starts as one Repaint event and stays that event unless code assigns
		/// another; in Unity it is replaced by each event that OnGUI handles, such as a Layout
		/// event before the Repaint.
		/// </summary>
		public static Event current = new Event(EventType.Repaint);
		public EventType type;
		public KeyCode keyCode;
		public char character;
		public int button;
		public int clickCount;
		public Vector2 mousePosition;
		public bool shift, control, alt;

		public Event() { }
		public Event(EventType type) { this.type = type; mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }

		public void Use() { type = EventType.Used; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState(), onHover = new GUIStyleState(), onActive = new GUIStyleState(), onFocused = new GUIStyleState();
		public TextAnchor alignment = TextAnchor.UpperLeft;
		public bool wordWrap, richText = true, stretchWidth = true, stretchHeight;
		public float fixedWidth, fixedHeight;
		public int fontSize;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			if (other == null)
				return;
			name = other.name;
			alignment = other.alignment; wordWrap = other.wordWrap; richText = other.richText;
			stretchWidth = other.stretchWidth; stretchHeight = other.stretchHeight;
			fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight; fontSize = other.fontSize;
			GUIStyleState[] mine = States(), theirs = other.States();
			for (int i = 0; i < mine.Length; i++) {
				mine[i].background = theirs[i].background;
				mine[i].textColor = theirs[i].textColor;
			}
		}

		GUIStyleState[] States() { return new GUIStyleState[] { normal, hover, active, focused, onNormal, onHover, onActive, onFocused }; }

		// A style named in the current skin, as Unity allows: GUI.Button(r, "x", "button_box").
		public static implicit operator GUIStyle(string str)
		{
			return GUI.skin.GetStyle(str);
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle box = Named("box"), button = Named("button"), label = Named("label"), textField = Named("textfield"),
			textArea = Named("textarea"), toggle = Named("toggle"), window = Named("window"), scrollView = Named("scrollview"),
			verticalScrollbar = Named("verticalscrollbar"), horizontalScrollbar = Named("horizontalscrollbar");
		public GUIStyle[] customStyles = new GUIStyle[0];

		static GUIStyle Named(string name)
		{
			GUIStyle s = new GUIStyle();
			s.name = name;
			return s;
		}

		// Finds a style by name; one that does not exist yet is made (and kept), blank.
		public GUIStyle FindStyle(string styleName)
		{
			foreach (GUIStyle s in new GUIStyle[] { box, button, label, textField, textArea, toggle, window, scrollView })
				if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase))
					return s;
			foreach (GUIStyle s in customStyles)
				if (s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase))
					return s;
			// A name that is not in the skin gives a new blank style, kept in customStyles, in
			// this stub; in Unity FindStyle returns null for it, and GetStyle logs an error and
			// returns GUIStyle.none.
			GUIStyle made = Named(styleName);
			GUIStyle[] more = new GUIStyle[customStyles.Length + 1];
			customStyles.CopyTo(more, 0);
			more[customStyles.Length] = made;
			customStyles = more;
			return made;
		}

		public GUIStyle GetStyle(string styleName)
		{
			return FindStyle(styleName);
		}
	}

	public sealed class GUILayoutOption
	{
		internal string kind;
		internal float value;
		internal GUILayoutOption(string kind, float value) { this.kind = kind; this.value = value; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static GUISkin defaultSkin = new GUISkin();
		static GUISkin currentSkin = defaultSkin;
		public static Color color = Color.white, contentColor = Color.white, backgroundColor = Color.white;
		public static int depth;
		public static bool enabled = true;
		public static bool changed;
		static string nextControlName, focusedControl = string.Empty;

		// Setting null brings back the default skin, as in Unity.
		public static GUISkin skin {
			get { return currentSkin; }
			set { currentSkin = value ?? defaultSkin; }
		}

		internal static void Reset()
		{
			defaultSkin = new GUISkin();
			currentSkin = defaultSkin;
			color = contentColor = backgroundColor = Color.white;
			depth = 0;
			enabled = true;
			changed = false;
			focusedControl = string.Empty;
		}

		static string TextOf(Texture t) { return t == null ? string.Empty : t.name; }

		public static void Label(Rect position, string text) { GUIRecord.Add("Label", text, position); }
		public static void Label(Rect position, string text, GUIStyle style) { GUIRecord.Add("Label", text, position); }
		public static void Label(Rect position, Texture image) { GUIRecord.Add("Texture", TextOf(image), position); }
		public static void Label(Rect position, Texture image, GUIStyle style) { GUIRecord.Add("Texture", TextOf(image), position); }

		public static void Box(Rect position, string text) { GUIRecord.Add("Box", text, position); }
		public static void Box(Rect position, string text, GUIStyle style) { GUIRecord.Add("Box", text, position); }
		public static void Box(Rect position, Texture image) { GUIRecord.Add("Box", TextOf(image), position); }
		public static void Box(Rect position, Texture image, GUIStyle style) { GUIRecord.Add("Box", TextOf(image), position); }

		public static void DrawTexture(Rect position, Texture image) { GUIRecord.Add("Texture", TextOf(image), position); }

		/// <summary>
		/// A press queued in GUIRecord makes the button return true, and sets GUI.changed, in
		/// whatever pass it is drawn; in Unity GUI.Button returns true only while handling the
		/// mouse-up event that ends a click on it.
		/// </summary>
		internal static bool DoButton(Rect position, string text)
		{
			GUIRecord.Add("Button", text, position);
			return GUIRecord.TakePress(text);
		}

		public static bool Button(Rect position, string text) { return DoButton(position, text); }
		public static bool Button(Rect position, string text, GUIStyle style) { return DoButton(position, text); }
		public static bool Button(Rect position, Texture image) { return DoButton(position, TextOf(image)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return DoButton(position, TextOf(image)); }

		internal static bool DoToggle(Rect position, bool value, string text)
		{
			GUIRecord.Entry e = GUIRecord.Add("Toggle", text, position);
			if (GUIRecord.TakePress(text))
				value = !value;
			e.value = value;
			return value;
		}

		public static bool Toggle(Rect position, bool value, string text) { return DoToggle(position, value, text); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return DoToggle(position, value, text); }
		public static bool Toggle(Rect position, bool value, Texture image) { return DoToggle(position, value, TextOf(image)); }

		/// <summary>
		/// Text queued in GUIRecord replaces the field's value in whatever pass it is drawn; in
		/// Unity a text field changes only through keyboard events while it has focus.
		/// </summary>
		internal static string DoText(string kind, Rect position, string text, int maxLength)
		{
			string result = GUIRecord.TakeText(text ?? string.Empty);
			if (maxLength >= 0 && result.Length > maxLength)
				result = result.Substring(0, maxLength);
			nextControlName = null;
			GUIRecord.Add(kind, result, position);
			return result;
		}

		public static string TextField(Rect position, string text) { return DoText("TextField", position, text, -1); }
		public static string TextField(Rect position, string text, int maxLength) { return DoText("TextField", position, text, maxLength); }
		public static string TextField(Rect position, string text, GUIStyle style) { return DoText("TextField", position, text, -1); }
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) { return DoText("TextField", position, text, maxLength); }
		public static string TextArea(Rect position, string text) { return DoText("TextArea", position, text, -1); }
		public static string TextArea(Rect position, string text, int maxLength) { return DoText("TextArea", position, text, maxLength); }
		public static string TextArea(Rect position, string text, GUIStyle style) { return DoText("TextArea", position, text, -1); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return DoWindow(id, clientRect, func, text); }
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) { return DoWindow(id, clientRect, func, text); }

		/// <summary>
		/// The window function runs at once here, in the caller's coordinates, and the rect comes
		/// back unchanged; in Unity the rect given back can differ once the window has been
		/// dragged.
		/// </summary>
		static Rect DoWindow(int id, Rect clientRect, WindowFunction func, string title)
		{
			GUIRecord.Add("Window", title, clientRect);
			if (func != null)
				func(id);
			return clientRect;
		}


		/// <summary>
		/// Focus is only a stored name here: GetNameOfFocusedControl gives back what FocusControl
		/// last set, whether or not any control took that name through SetNextControlName; in Unity
		/// focus follows actual controls.
		/// </summary>
		public static void SetNextControlName(string name) { nextControlName = name; }
		public static void FocusControl(string name) { focusedControl = name ?? string.Empty; }
		public static string GetNameOfFocusedControl() { return focusedControl; }
	}

	public static class GUILayoutUtility
	{
		internal static Rect lastRect;

		public static Rect GetLastRect() { return lastRect; }

		public static Rect GetRect(float width, float height)
		{
			lastRect = new Rect(GUILayout.area.x, GUILayout.area.y, width, height);
			return lastRect;
		}

		public static Rect GetRect(float width, float height, GUIStyle style) { return GetRect(width, height); }
		public static Rect GetRect(float width, float height, params GUILayoutOption[] options) { return GUILayout.RectOf(options); }
	}

	// Layout is not computed: a layout control's rect is the current area's corner with the
	// width and height given by its options (else the area's width and 20 high).
	public static class GUILayout
	{
		internal static Rect area = new Rect(0f, 0f, 1024f, 768f);
		static Stack<Rect> areas = new Stack<Rect>();

		internal static Rect RectOf(GUILayoutOption[] options)
		{
			Rect r = new Rect(area.x, area.y, area.width, 20f);
			if (options != null)
				foreach (GUILayoutOption o in options) {
					if (o.kind == "Width" || o.kind == "MinWidth" || o.kind == "MaxWidth") r.width = o.value;
					if (o.kind == "Height" || o.kind == "MinHeight" || o.kind == "MaxHeight") r.height = o.value;
				}
			return r;
		}

		public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
		public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption("MinWidth", minWidth); }
		public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption("MaxWidth", maxWidth); }
		public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption("MinHeight", minHeight); }
		public static GUILayoutOption MaxHeight(float maxHeight) { return new GUILayoutOption("MaxHeight", maxHeight); }

		public static void Label(string text, params GUILayoutOption[] options) { GUI.Label(RectOf(options), text); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			// A picture drawn as an empty label's background (the deck builder's hero icons) is shown by its name.
			if (string.IsNullOrEmpty(text) && style != null && style.normal.background != null)
				GUI.Label(RectOf(options), style.normal.background);
			else
				GUI.Label(RectOf(options), text);
		}
		public static void Label(Texture image, params GUILayoutOption[] options) { GUI.Label(RectOf(options), image); }
		public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options) { GUI.Label(RectOf(options), image); }

		public static void Box(string text, params GUILayoutOption[] options) { GUI.Box(RectOf(options), text); }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Box(RectOf(options), text); }
		public static void Box(Texture image, params GUILayoutOption[] options) { GUI.Box(RectOf(options), image); }
		public static void Box(Texture image, GUIStyle style, params GUILayoutOption[] options) { GUI.Box(RectOf(options), image); }

		public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(RectOf(options), text); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(RectOf(options), text); }
		public static bool Button(Texture image, params GUILayoutOption[] options) { return GUI.Button(RectOf(options), image); }
		public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) { return GUI.Button(RectOf(options), image); }

		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return GUI.Toggle(RectOf(options), value, text); }
		public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.Toggle(RectOf(options), value, text); }

		public static string TextField(string text, params GUILayoutOption[] options) { return GUI.DoText("TextField", RectOf(options), text, -1); }
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) { return GUI.DoText("TextField", RectOf(options), text, maxLength); }
		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.DoText("TextField", RectOf(options), text, -1); }
		public static string TextField(string text, int maxLength, GUIStyle style, params GUILayoutOption[] options) { return GUI.DoText("TextField", RectOf(options), text, maxLength); }
		public static string TextArea(string text, params GUILayoutOption[] options) { return GUI.DoText("TextArea", RectOf(options), text, -1); }
		public static string TextArea(string text, int maxLength, params GUILayoutOption[] options) { return GUI.DoText("TextArea", RectOf(options), text, maxLength); }
		public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] options) { return GUI.DoText("TextArea", RectOf(options), text, -1); }

		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }

		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
		public static void BeginHorizontal(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Box(RectOf(options), text); }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
		public static void BeginVertical(string text, GUIStyle style, params GUILayoutOption[] options) { GUI.Box(RectOf(options), text); }
		public static void EndVertical() { }

		public static void BeginArea(Rect screenRect)
		{
			areas.Push(area);
			area = screenRect;
		}

		public static void BeginArea(Rect screenRect, GUIStyle style) { BeginArea(screenRect); }
		public static void BeginArea(Rect screenRect, string text) { BeginArea(screenRect); GUI.Box(screenRect, text); }
		public static void BeginArea(Rect screenRect, string text, GUIStyle style) { BeginArea(screenRect, text); }

		public static void EndArea()
		{
			area = areas.Count > 0 ? areas.Pop() : new Rect(0f, 0f, Screen.width, Screen.height);
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}
