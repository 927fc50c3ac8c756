/*
 * Draws a tournament bracket with immediate-mode GUI on every OnGUI pass. TournamentTree splits
 * TourMatch into a flat list of names, then draws round columns from left to right. Each column
 * moves right by PlayerWidth + 2 × MatchDistance and doubles the row height, and before drawing it
 * drops the previous column's names from the front of the list. Each slot gets a box and an elbow
 * connector toward the next round. A name that reappears later in the list is drawn with 4-pixel
 * lines instead of 1.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class ViewTree : MonoBehaviour
{

	public Dictionary<string, string> stateMatch;

	/// <summary>
	/// Number of first-round slots. It also sets the row height (Screen.height / Size) and how many
	/// names each later column removes.
	/// </summary>
	public int Size;

	public int PlayerWidth;

	public int PlayerHeight;

	/// <summary>
	/// Entries are separated by '#' and fields by ':'. Fields 2 and 4 of each entry are the two
	/// names that get read.
	/// </summary>
	public string TourMatch = "1:132:Tester3:135:tester4#2:129:tester1:130:tester2#3:";

	public int MatchDistance = 50;
	public int BaseSpacing = 100;


	void Start()
	{
		// These assignments replace any Inspector values, so the layout is always a 4-slot bracket
		// with 100×30 boxes.
		this.TourMatch = "1:132:Tester3:135:tester4#2:129:tester1:130:tester2#3:";
		this.Size = 4;
		PlayerHeight = 30;
		PlayerWidth = 100;
		MatchDistance = 50;
	}

	void Update()
	{

	}

	void OnGUI()
	{

		stateMatch = new Dictionary<string, string>();

		TournamentTree();



	}

	private void TournamentTree()
	{

		

		// The default string splits into three entries. The trailing "3:" has length 2 and is
		// skipped, so list becomes Tester3, tester4, tester1, tester2.
		string[] roundList = TourMatch.Split('#');
		List<string> list = new List<string>();


		for (int i = 0; i < roundList.Length; i++)
		{
			if (roundList[i].Length > 2)
			{
				// Every entry longer than two characters must have at least five ':' fields, or
				// indexing [4] throws.
				list.Add(roundList[i].Split(':')[2]);
				list.Add(roundList[i].Split(':')[4]);
			}
		}


		// The bound shrinks as entries are added. Starting from four names this adds five blanks,
		// giving nine entries, and later columns read the blanks as empty slots.
		for (int i = 0; i < 13 - list.Count; i++)
		{
			list.Add(string.Empty);
		}

		int x = 10;
		// With a 600-pixel screen and Size 4, rows are 150 px and box i sits at y = i·150 + 15.
		int height = Screen.height / Size;

		//Odd
		for (int i = 0; i < Size; i += 2)
		{

			Rect rect = new Rect(x, i * height + (PlayerHeight / 2), PlayerWidth, PlayerHeight);
			GUI.Box(rect, list[i]);

			//Draw Border
			bool isYourTeam = false;
			// The name counts as advancing if it occurs again anywhere after this slot, including
			// in later columns.
			for (int k = i + 1; k < list.Count; k++)
			{
				if (list[k] == list[i])
				{
					isYourTeam = true;
					break;
				}
			}

			float widthPath = 1f;

			//если в списке
			if (isYourTeam)
			{
				widthPath = 4;
			}
			// PlayerHeight / 2 + PlayerHeight / 2 is 30 with integer division, which puts the line
			// at the box's vertical centre.
			Vector2 vectorStart = new Vector2(x+PlayerWidth, i * height + PlayerHeight / 2 + PlayerHeight / 2);
			Vector2 vectorEnd = new Vector2(x +PlayerWidth+ MatchDistance, i* height + PlayerHeight / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			// Even slots run down half a row and odd slots run up half a row, so each pair meets
			// midway. With 150-px rows, slots 0 and 1 meet at y = 75 + 30 = 105.
			vectorEnd = new Vector2(x+PlayerWidth +MatchDistance, (i * height + height / 2) + PlayerHeight / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			GUI.Label(new Rect(vectorEnd.x+5, vectorEnd.y-20, 30, 20), "3");
			if (GUI.Button(new Rect(vectorEnd.x - 105,vectorEnd.y - 15, 100, 30), "Observing"))
			{
				
			}

			vectorStart = vectorEnd;
			vectorEnd = new Vector2(x+PlayerWidth+MatchDistance+MatchDistance, (i * height + height / 2) + PlayerHeight / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);
		}

		//Double
		for (int i = 1; i < Size; i += 2)
		{
			Rect rect = new Rect(x, i * height + (PlayerHeight / 2), PlayerWidth, PlayerHeight);
			
			GUI.Box(rect, list[i]);

			//Draw Border
			bool isYourTeam = false;
			for (int k = i + 1; k < list.Count; k++)
			{
				if (list[k] == list[i])
				{
					isYourTeam = true;
					break;
				}
			}

			float widthPath = 1f;

			//если в списке
			if (isYourTeam)
			{
				widthPath = 4;
			}

			Vector2 vectorStart = new Vector2(x + PlayerWidth, i * height + PlayerHeight / 2 + PlayerHeight / 2);
			Vector2 vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, i * height + PlayerHeight / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, (i * height - height / 2) + PlayerHeight / 2 + PlayerHeight/2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			GUI.Label(new Rect(vectorEnd.x + 5, vectorEnd.y + 1, 30, 20), "1");

			vectorStart = vectorEnd;
			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, (i * height - height / 2) + PlayerHeight / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

		}

		// Drop the Size first-round names so the next column's names start at index 0.
		for (int i = 0; i < this.Size; i++)
		{
			list.RemoveAt(0);
		}

		//round=2
		x = x + PlayerWidth + MatchDistance * 2;
		height *= 2;

		int Teams = Size / 2;
		//Odd

		for (int j = 1; j <= Teams; j+=2)
		{
			// For 300-px rows, j = 1 gives w = 300 + 15 − 150 − 75 = 90. Its line at w + 15 = 105
			// then meets the first pair's join.
			int w = j * height + PlayerHeight / 2 - height / 2-height/4;
			Rect rect = new Rect(x, w, PlayerWidth, PlayerHeight);

			if (list[j-1] != string.Empty)
				GUI.Box(rect, list[j-1]);
			else
				GUI.Box(rect, "Waiting ...");

			//Draw Border
			bool isYourTeam = false;
			// Blank entries are excluded, so an empty "Waiting ..." slot is never highlighted.
			for (int k = j; k < list.Count; k++)
			{
				if (list[k] != string.Empty && list[k] == list[j-1])
				{
					isYourTeam = true;
					break;
				}
			}

			float widthPath = 1f;
			//если в списке
			if (isYourTeam)
			{
				widthPath = 4;
			}

			Vector2 vectorStart = new Vector2(x + PlayerWidth, w + PlayerHeight / 2);
			Vector2 vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, w + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, w + height / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			GUI.Label(new Rect(vectorEnd.x + 5, vectorEnd.y - 20, 30, 20), "3");
			if (GUI.Button(new Rect(vectorEnd.x - 105, vectorEnd.y - 15, 100, 30), "Observing"))
			{

			}
			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, w + height / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);
		}

		//Double
		for (int j = 2; j <= Teams; j+=2)
		{
			int w = j * height + PlayerHeight / 2 - height / 2 - height / 4;
			Rect rect = new Rect(x, w, PlayerWidth, PlayerHeight);
			
			bool isYourTeam = false;

			if (list[j-1] != string.Empty)
				GUI.Box(rect, list[j-1]);
			else
				GUI.Box(rect, "Waiting ...");

			//Draw Border
			for (int k = j; k < list.Count; k++)
			{
				if (list[k] != string.Empty && list[k] == list[j-1])
				{
					isYourTeam = true;
					break;
				}
			}

			float widthPath = 1f;
			//если в списке
			if (isYourTeam)
			{
				widthPath = 4;
			}


			Vector2 vectorStart = new Vector2(x + PlayerWidth, w + PlayerHeight / 2);
			Vector2 vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, w + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, w + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			// Even slots in this column climb half a row. j = 2 gives w = 390 and a join at 255,
			// which matches slot 1's descent from 105.
			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, w-height / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			GUI.Label(new Rect(vectorEnd.x + 5, vectorEnd.y + 1, 30, 20), "1");
			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, w-height / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);
		}


		//round=3
		x = x + PlayerWidth + MatchDistance * 2;
		height *= 2;

		Teams = Size / 4;

		//Remove first 2
		for (int stage = 0; stage < Size / 2; stage++)
		{
			// Removes the second column's Size / 2 names. For the default string, the entries left
			// are all blanks.
			list.RemoveAt(0);
		}


		for (int j = 1; j <= Teams; j += 2)
		{
			// height / 8 here and height / 4 in the previous column both equal 75 px on a 600-px
			// screen, which is half a first-round row.
			int w = j * height + PlayerHeight / 2 - height / 2 -height/8;
			Rect rect = new Rect(x, w, PlayerWidth, PlayerHeight);

			// When j reaches Teams, the slot is the last in the bracket: it shows the name or
			// "Champion" and draws no connector.
			if (j == Teams)
			{
				if (list[j - 1] != string.Empty)
					GUI.Box(rect, list[j - 1]);
				else
					GUI.Box(rect, "Champion");

				break;
			}

			bool isYourTeam = false;

			if (list[j-1] != string.Empty)
				GUI.Box(rect, list[j-1]);
			else
				GUI.Box(rect, "Waiting ...");

			//Draw Border
			for (int k = j; k < list.Count; k++)
			{
				if (list[k] != string.Empty && list[k] == list[j-1])
				{
					isYourTeam = true;
					break;
				}
			}

			float widthPath = 1f;
			//если в списке
			if (isYourTeam)
			{
				widthPath = 4;
			}


			Vector2 vectorStart = new Vector2(x + PlayerWidth, w + PlayerHeight / 2);
			Vector2 vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, w + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, w + height / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;

			GUI.Label(new Rect(vectorEnd.x + 5, vectorEnd.y - 20, 30, 20), "3");
			if (GUI.Button(new Rect(vectorEnd.x - 105, vectorEnd.y -15, 100, 30), "Observing"))
			{
				
			}

			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, w + height / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);
		}

		for (int j = 2; j <= Teams; j += 2)
		{
			int w = j * height + PlayerHeight / 2 - height / 2 - height / 8;
			Rect rect = new Rect(x, w, PlayerWidth, PlayerHeight);

			if (list[j-1] != string.Empty)
				GUI.Box(rect, list[j-1]);
			else
				GUI.Box(rect, "Waiting ...");

			bool isYourTeam = false;

			//Draw Border
			for (int k = j; k < list.Count; k++)
			{
				if (list[k] != string.Empty && list[k] == list[j-1])
				{
					isYourTeam = true;
					break;
				}
			}

			float widthPath = 1f;
			//если в списке
			if (isYourTeam)
			{
				widthPath = 4;
			}


			Vector2 vectorStart = new Vector2(x + PlayerWidth, w + PlayerHeight / 2);
			Vector2 vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, w + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance, w + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			vectorEnd = new Vector2(x +PlayerWidth + MatchDistance, w - height / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);

			vectorStart = vectorEnd;
			GUI.Label(new Rect(vectorEnd.x + 5, vectorEnd.y + 1, 30, 20), "1");
			vectorEnd = new Vector2(x + PlayerWidth + MatchDistance + MatchDistance, w - height / 2 + PlayerHeight / 2);
			Drawing.LineZ(vectorStart, vectorEnd, widthPath);
		}
		
		

		//round=4
		x = x + PlayerWidth + 2 * MatchDistance;
		height *=2;
		// Teams is Size / 8, which is 0 for Size 4, so this column draws nothing. Only an
		// eight-slot bracket reaches it.
		Teams = Size / 8;

		for (int stage = 0; stage < Size / 4; stage++)
		{
			list.RemoveAt(0);
		}

		if (Teams == 1)
		{

			// The final box is centred vertically on the screen rather than placed from the row
			// height.
			int w = Screen.height / 2 - PlayerHeight + 5;
			Rect rect = new Rect(x, w, PlayerWidth, PlayerHeight);

			if (list[0] == string.Empty)
				GUI.Box(rect, "Champion");
			else
				GUI.Box(rect, list[0]);
		}

	}

}
