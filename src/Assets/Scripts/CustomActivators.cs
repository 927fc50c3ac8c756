/*
 * Draws lines in Unity's immediate-mode GUI by stamping a shared 1x1 texture as width-by-width
 * squares along a path. The Rect and Vector2 overloads fill in GUI.contentColor or a width of 1.
 * They then hand off either to the integer DrawLine, which walks a Bresenham line, or to LineZ,
 * which walks a horizontal, vertical, horizontal step path. Both tint with GUI.color and restore
 * it afterwards, and both create the static lineTex lazily on first use. They only draw when
 * called from an OnGUI pass.
 */
using UnityEngine;

public class Drawing
{
	/// <summary>
	/// Created by whichever of DrawLine or LineZ runs first, then reused by both.
	/// </summary>
	public static Texture2D lineTex;

	//Drawing
	public static void DrawLine(Rect rect) { DrawLine(rect, GUI.contentColor, 1); }
	public static void DrawLine(Rect rect, Color color) { DrawLine(rect, color, 1); }
	public static void DrawLine(Rect rect, float width) { DrawLine(rect, GUI.contentColor, width); }
	public static void DrawLine(Rect rect, Color color, float width)
	{
		// Draws the rectangle's diagonal from its top-left corner (x, y) to (x + width, y +
		// height), not its outline.
		DrawLine(new Vector2(rect.x, rect.y), new Vector2(rect.x + rect.width, rect.y + rect.height), color, width);
	}

	public static void DrawLine(Vector2 pointA, Vector2 pointB) { DrawLine(pointA, pointB, GUI.contentColor, 1f); }
	public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color) { DrawLine(pointA, pointB, color, 1f); }
	public static void DrawLine(Vector2 pointA, Vector2 pointB, float width) { DrawLine(pointA, pointB, GUI.contentColor, width); }
	public static void DrawLine(Vector2 pointA, Vector2 pointB, Color color, float width)
	{
		// Coordinates are truncated toward zero, so 10.9 becomes 10.
		DrawLine((int)pointA.x, (int)pointA.y, (int)pointB.x, (int)pointB.y, color, width);
	}

	//Bresenham´s line algorithm with draw GUI
	public static void DrawLine(int x1, int y1, int x2, int y2, Color color, float width)
	{
		// Saved so the tint used for this line does not leak into GUI drawn afterwards.
		Color temp = GUI.color;
		GUI.color = color;
		if (lineTex == null)
		{
			lineTex = new Texture2D(1, 1);
		}

		int dx = x2 - x1;
		if (dx < 0) { dx = -dx; }

		int dy = y2 - y1;
		if (dy < 0) { dy = -dy; }

		int end, pk;

		int dirCodeX = 1;
		if (x2 < x1) { dirCodeX = -1; }

		int dirCodeY = 1;
		if (y2 < y1) { dirCodeY = -1; }

		int x = x1, y = y1;
		// Steps one pixel per iteration along the longer axis, and moves along the other axis only
		// when the error term pk is non-negative. Tracing (0,0) to (4,2): dx is 4, dy is 2, pk
		// starts at 0, p1 is -4 and p2 is 4, so squares land at (0,0), (1,1), (2,1), (3,2) and
		// (4,2).
		if (dx > dy)
		{
			GUI.DrawTexture(new Rect(x, y, width, width), lineTex);
			pk = 2 * dy - dx;

			int p1 = 2 * (dy - dx);
			int p2 = 2 * dy;
			end = +dx;
			for (int i = 0; i < end; i++)
			{
				if (pk >= 0)
				{
					y = y + dirCodeY;
					pk = pk + p1;
				}
				else
				{
					pk = pk + p2;
				}
				x = x + dirCodeX;

				GUI.DrawTexture(new Rect(x, y, width, width), lineTex);
			}
		}
		else
		{
			// Also covers dx equal to dy, and the zero-length case, where one square is drawn and
			// the loop never runs.
			GUI.DrawTexture(new Rect(x, y, width, width), lineTex);
			pk = 2 * dx - dy;

			int p1 = 2 * (dx - dy);
			int p2 = 2 * dx;
			end = dy;
			for (int i = 0; i < end; i++)
			{
				if (pk >= 0)
				{
					x = x + dirCodeX;
					pk = pk + p1;
				}
				else
				{
					pk = pk + p2;
				}
				y = y + dirCodeY;

				GUI.DrawTexture(new Rect(x, y, width, width), lineTex);
			}
		}
		GUI.color = temp;
	}


	public static void LineZ(Vector2 pointA, Vector2 pointB) { LineZ(pointA, pointB, GUI.contentColor, 1f); }
	public static void LineZ(Vector2 pointA, Vector2 pointB, Color color, float width)
	{
		LineZ((int)pointA.x, (int)pointA.y, (int)pointB.x, (int)pointB.y, color, width);
	}
	public static void LineZ(Vector2 pointA, Vector2 pointB, float width) { LineZ((int)pointA.x, (int)pointA.y, (int)pointB.x, (int)pointB.y, GUI.contentColor, width); }
	public static void LineZ(int x0, int y0, int x1, int y1, Color color, float width)
	{
		int dx = System.Math.Abs(x0 - x1);
		int dy = System.Math.Abs(y0 - y1);

		int dirCodeX = 1;
		int dirCodeY = 1;
		if (x0 > x1) { dirCodeX = -1; }
		if (y0 > y1) { dirCodeY = -1; }

		Color temp = GUI.color;
		GUI.color = color;

		//no point in creating new texture each frame if theres no need
		if (lineTex == null)
		{
			lineTex = new Texture2D(1, 1);
			lineTex.SetPixel(lineTex.width, lineTex.height, Color.white);
			lineTex.Apply();
		}

		// Draws a stepped path: half the horizontal distance, then the whole vertical distance,
		// then the other half. With integer division an odd dx such as 5 gives two runs of 2. Each
		// loop draws a square before it steps.
		for (int i = 0; i < (dx / 2); i++)
		{
			GUI.DrawTexture(new Rect(x0, y0, width, width), lineTex);
			x0 += dirCodeX;
		}
		for (int i = 0; i < dy; i++)
		{
			GUI.DrawTexture(new Rect(x0, y0, width, width), lineTex);
			y0 += dirCodeY;
		}
		for (int i = 0; i < (dx / 2); i++)
		{
			GUI.DrawTexture(new Rect(x0, y0, width, width), lineTex);
			x0 += dirCodeX;
		}
		GUI.color = temp;
	}
}
