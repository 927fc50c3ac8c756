/*
 * Runs the quest map screen. Start resets preloads and music, shows at most one pending notice and
 * resubmits any stored purchase receipt. Update then waits 0.1 s before checking daily rewards and
 * calling RefreshWorld. RefreshWorld fills parallel quest lists, either from world.php (caching
 * them in PlayerPrefs) or offline from that cache, and gives each quest a distinct random map
 * spot. OnGUI draws a hero icon per quest; clicking one loads its data into GameManager and opens
 * the DrawInfo window, whose ACCEPT starts the Gameplay scene once it has streamed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorldMap : MonoBehaviour
{
	public Texture2D map;
	/// <summary>
	/// Indexed by hero id from the quest data, matching heroNames. Only ids used by current quests
	/// get a texture.
	/// </summary>
	public Texture2D[] heroIcons = new Texture2D[21];
	public Texture2D classOn;
	public bool clicked = false;
	public int currentHero = 0;
	public bool showInfo = false;
	public bool isLoading = false;

	private string infoText = string.Empty;
	private string infoTitle = string.Empty;

	private Texture2D chestIcon;
	
	/// <summary>
	/// Free marker positions in the 760×620 reference layout that OnGUI scales. GetRandomLoc
	/// consumes them.
	/// </summary>
	List<Vector2> locs = new List<Vector2>();
	/// <summary>
	/// These lists are parallel: index i of each one describes the same quest.
	/// </summary>
	List<Vector2> questLocs = new List<Vector2>();
	List<int> questIds = new List<int>();
	List<string> questTitles = new List<string>();
	List<string> questText = new List<string>();
	List<string> questDecks = new List<string>();
	List<int> questHeroes = new List<int>();
	List<int> questGold = new List<int>();
	List<int> questXP = new List<int>();

	string[] heroNames = new string[] {"", "Boris Skullcrusher", "Amber Rain", "Victor Heartstriker", "Gwenneth Truesight", "Nishaven",
	"Eladwen Frostmire", "Jericho Spellbane", "Zhanna Mist", "Lance Shadowstalker", "Serena Thoughtripper", "Ter Adun", "Logan Stonebreaker", "Banebow",
	"Baduruu", "Majiya", "Gravebone", "Darkclaw", "Moonstalker", "Elementalis", "Zaladar"};
	
	private static bool initIAB = false;

	private float startupCountdown = 0.1f;

	public void Start()
	{
		TexturePreloader.ClearQueue();

		heroIcons = new Texture2D[21];
		questIds = new List<int>();

		Debug.Log("WorldMap Start");

		AudioManager audioMgr = AudioManager.Instance;
		audioMgr.ClearPlayList();
		audioMgr.AddSongToPlayList("Menu2");
		audioMgr.AddSongToPlayList("MenuTheme");
		audioMgr.Play();

		chestIcon = (Texture2D)Resources.Load("GUI/heroReward");

		if (!initIAB)
		{
			initIAB = true;
		}

		startupCountdown = 0.1f;

		GameManager.screenManagerObject = gameObject;

		// Because of the else-if, each Start shows at most one notice, and friend requests appear
		// only when no unshown unread messages are pending. Three messages yield "You have 3 new
		// unread messages."
		if (GameManager.unreadMessages > 0 && !GameManager.showedUnreadMessages)
		{
			GameManager.showedUnreadMessages = true;
			string text = "You have " + GameManager.unreadMessages + " new unread message";

			if (GameManager.unreadMessages > 1)
			{
				text += "s";
			}

			text += ".";

			HeaderMenu.ShowMessageOK(text);
		}
		else if (GameManager.friendRequests > 0 && !GameManager.showedFriendRequests)
		{
			GameManager.showedFriendRequests = true;
			string text = "You have " + GameManager.friendRequests + " new friend request";

			if (GameManager.friendRequests > 1)
			{
				text += "s";
			}

			text += ".";

			HeaderMenu.ShowMessageOK(text);
		}

		// While a receipt stays stored, every Start passes it to ValidateIAP together with the
		// stored IAP_signature, IAP_oid and IAP_productIdentifier values.
		string receipt = PlayerPrefs.GetString("IAP_receipt", string.Empty);

		if (receipt != string.Empty)
		{
			string signature = PlayerPrefs.GetString("IAP_signature", string.Empty);
			string identifier = PlayerPrefs.GetString("IAP_productIdentifier", string.Empty);
			string iapOid = PlayerPrefs.GetString("IAP_oid", string.Empty);

			GameManager.ValidateIAP(receipt, signature, iapOid, identifier);
		}
	}

	public void Update()
	{
		if (startupCountdown > 0f)
		{
			startupCountdown -= Time.deltaTime;
			// Start sets the countdown to 0.1, so this block runs once per scene entry, on the
			// frame where the countdown reaches zero.
			if (startupCountdown <= 0f)
			{
				GameManager.CheckDailyRewards();

				RefreshWorld();
				HeaderMenu.Instance.HideHeader();
				HeaderMenu.ShowHelp(HeaderMenu.HelpID.world);
			}
		}
	}

	private void ResetLocs()
	{
		// Eight fixed spots. Every refresh refills the pool before assigning them.
		locs.Clear();
		locs.Add(new Vector2(513, 383));
		locs.Add(new Vector2(456, 303));
		locs.Add(new Vector2(173, 404));
		locs.Add(new Vector2(79, 318));
		locs.Add(new Vector2(262, 68));
		locs.Add(new Vector2(458, 154));
		locs.Add(new Vector2(159, 121));
		locs.Add(new Vector2(595, 217));
	}

	private Vector3 GetRandomLoc()
	{
		// Removing the chosen spot keeps markers apart. With an empty pool, Random.Range(0, 0)
		// returns 0 and locs[0] throws, so a refresh can place at most eight markers.
		int index = Random.Range(0, locs.Count);
		Vector2 returner = locs[index];
		locs.RemoveAt(index);

		return returner;
	}

	public void RefreshWorld()
	{
		if (!GameManager.isOffline)
		{
			StartCoroutine(_RefreshWorld());
		}
		else
		{
			ResetLocs();
			questTitles.Clear();
			questText.Clear();
			questHeroes.Clear();
			questDecks.Clear();
			questGold.Clear();
			questXP.Clear();
			questIds.Clear();
			questLocs.Clear();
			int parsedInt = 0;
			int numQuests = 0;

			// A missing key yields an empty string, TryParse fails, and no quests are shown.
			if (int.TryParse(PlayerPrefs.GetString("numQuests"), out parsedInt))
			{
				numQuests = parsedInt;
			}

			for (int i = 0; i < numQuests; i++)
			{
				// Offline ids are the positions 1..n, not the server ids, and gold and XP stay 0.
				questIds.Add(i + 1);
				questLocs.Add(GetRandomLoc());
				//Load Quest titles

				questTitles.Add(PlayerPrefs.GetString("questTitles" + i));

				//Load Quest text
				questText.Add(PlayerPrefs.GetString("questText" + i));

				//Load Heroes
				int.TryParse(PlayerPrefs.GetString("questHeroes" + i), out parsedInt);
				// TryParse leaves 0 on failure, so an unparsable hero id maps to index 0 and its
				// blank name.
				questHeroes.Add(parsedInt);
				heroIcons[parsedInt] = (Texture2D)Resources.Load("GUI/hero" + parsedInt);

				//Load Enemy deck
				questDecks.Add(PlayerPrefs.GetString("questDecks" + i));

				//Load Quest gold reward
				questGold.Add(0);

				//Load Quest xp reward
				questXP.Add(0);
			}
		}
	}

	IEnumerator _RefreshWorld()
	{
		HeaderMenu.DisplayServerMessage(true);
		// postMessage is read only after the request coroutine completes.
		yield return StartCoroutine(GameManager.Instance.DoPost("world.php"));
		HeaderMenu.DisplayServerMessage(false);

		string message = GameManager.Instance.postMessage;

		if (message.StartsWith("KO"))
		{
		}
		else if (message.StartsWith("OK"))
		{
			ResetLocs();
			string[] lines = message.Split('\n');
			Debug.Log("*** World OK");
			questTitles.Clear();
			questText.Clear();
			questHeroes.Clear();
			questDecks.Clear();
			questGold.Clear();
			questXP.Clear();
			questIds.Clear();
			questLocs.Clear();
			int parsedInt = 0;
			int numQuests = 0;

			//Read number of quests
			if (int.TryParse(lines[1], out parsedInt))
			{
				numQuests = parsedInt;
			}

			// Caches the raw count line for the offline branch. Titles, text, heroes and decks are
			// cached per quest below; gold and XP are not.
			PlayerPrefs.SetString("numQuests", lines[1]);
			int curLine = 2;
			for (int i = 0; i < numQuests; i++)
			{
				//Load Quest Id
				int.TryParse(lines[curLine++], out parsedInt);
				questIds.Add(parsedInt);
				questLocs.Add(GetRandomLoc());
				//Load Quest titles
				PlayerPrefs.SetString("questTitles" + i, lines[curLine]);
				questTitles.Add(lines[curLine++]);

				//Load Quest text
				PlayerPrefs.SetString("questText" + i, lines[curLine]);
				questText.Add(lines[curLine++]);

				//Load Heroes
				PlayerPrefs.SetString("questHeroes" + i, lines[curLine]);
				int.TryParse(lines[curLine++], out parsedInt);
				questHeroes.Add(parsedInt);
				heroIcons[parsedInt] = (Texture2D)Resources.Load("GUI/hero" + parsedInt);

				//Load Enemy deck
				PlayerPrefs.SetString("questDecks" + i, lines[curLine]);
				questDecks.Add(lines[curLine++]);

				//Load Quest gold reward
				int.TryParse(lines[curLine++], out parsedInt);
				questGold.Add(parsedInt);

				//Load Quest xp reward
				int.TryParse(lines[curLine++], out parsedInt);
				questXP.Add(parsedInt);
			}

			// questLocs ends one entry longer than questIds. OnGUI iterates by questIds.Count, so
			// the extra spot is not drawn. With eight spots, at most seven quests parse without
			// throwing.
			questLocs.Add(GetRandomLoc());
			message = "OK";
		}
		else
		{
			Debug.Log("World error: " + message);

			HeaderMenu.ShowMessageOK(message);
		}
	}

	public void OnGUI()
	{
		if (!HeaderMenu.CanDrawOtherGUI())
		{
			return;
		}

		int guiScale = GameManager.GetGUIScale();

		GameManager.GetNewGUISkin();

		// Scale factors from the 760×620 layout: on a 1520×1240 screen, a spot at (513, 383) lands
		// at (1026, 766).
		float x = Screen.width / 760f;
		float y = Screen.height / 620f;

		Rect guiRect = new Rect(0, 0, Screen.width, Screen.width);
		guiRect.y -= (Screen.width - Screen.height) / 2;

		GUIStyle style = new GUIStyle();
		style.hover.background = classOn;
		style.onHover.background = classOn;

		// Streaming progress as a whole percent. Below 100, the loading box shows and the Custom
		// AI, chest and ACCEPT buttons stay hidden.
		int progress = (int)(100f * Application.GetStreamProgressForLevel("Gameplay"));
		string loadingText = "Loading: " + progress + "%";

		guiRect.x = (Screen.width - 110 * guiScale);
		guiRect.y = (Screen.height - 25 * guiScale);
		guiRect.width = (110 * guiScale);
		guiRect.height = (25 * guiScale);

		if (progress < 100)
		{
			GUI.Button(guiRect, loadingText, "button_box");
		}

		guiRect.x = 0;
		guiRect.y = 0;
		guiRect.width = 55 * guiScale;
		guiRect.height = 55 * guiScale;
		for (int i = 0; i < questIds.Count; i++)
		{
			guiRect.x = questLocs[i].x * x;
			guiRect.y = questLocs[i].y * y;
			GUI.DrawTexture(guiRect, heroIcons[questHeroes[i]]);

			// An invisible button over the icon shows classOn on hover. Clicks are ignored while
			// the info window is open or a scene is loading.
			if (!showInfo && GUI.Button(guiRect, "", style))
			{
				if (!isLoading)
				{
					// Selects this quest: the enemy deck is set and mid, mpHistory, mpTurnIndex
					// and mpIsObserving are reset before the window opens.
					GameManager.qid = questIds[i];
					GameManager.mid = 0;
					GameManager.mpHistory = string.Empty;
					GameManager.mpTurnIndex = 0;
					GameManager.mpIsObserving = false;
					GameManager.SetEnemyDeck(questDecks[i]);
					showInfo = true;
					if (GameManager.isOffline)
					{
						infoText = "Opponent: " + heroNames[questHeroes[i]] + "\nExperience: 0 (offline)\n\n";
					}
					else
					{
						infoText = "Opponent: " + heroNames[questHeroes[i]] + "\nBounty: " + questGold[i] + "g\nExperience: " + questXP[i] + "\n\n";
					}
					infoText += questText[i];
					infoTitle = questTitles[i];
				}
			}
		}

		if (!isLoading && !showInfo && progress >= 100)
		{
			GameManager.GUILayoutBottomRight();
			if (GUILayout.Button("Custom AI"))
			{
				isLoading = true;
				GameManager.GetAIDeckFromServer();
			}
			GameManager.GUILayoutBottomRightEnd();

			guiRect.x = 50 * guiScale;
			// The chest sits at the bottom-left and reuses the 55 × scale marker size left in
			// guiRect.
			guiRect.y = Screen.height - guiRect.height;

			if (GameManager.Instance.playerDailyRewardAvailable)
			{
				GUI.DrawTexture(guiRect, chestIcon);

				if (GUI.Button(guiRect, string.Empty, style))
				{
					isLoading = true;
					GameManager.OpenDailyReward();
					GameManager.LoadScene("DailyReward");
				}
			}
		}

		if (showInfo)
		{
			// Window id 0, with DrawInfo as its contents callback, is drawn on each OnGUI pass
			// while showInfo holds.
			GUI.Window(0, GameManager.GetGUIRect(), DrawInfo, infoTitle);
		}
	}

	public void DrawInfo(int id)
	{
		int guiScale = GameManager.GetGUIScale();

		int progress = (int)(100f * Application.GetStreamProgressForLevel("Gameplay"));

		GUILayout.FlexibleSpace();

		GUILayout.BeginVertical();

		// GUI.skin is shared, so the alignment is restored after the box; otherwise every later
		// box in the skin would stay centred.
		var alignmentBackup = GUI.skin.box.alignment;
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;

		if (progress < 100)
		{
			GUILayout.Box(infoText + "\n\nLoading... " + progress + "/100");
		}
		else
		{
			GUILayout.Box(infoText);
		}

		GUI.skin.box.alignment = alignmentBackup;

		// Negative space pulls the button row 20 × scale pixels up into the box.
		GUILayout.Space(-20 * guiScale);
		GUILayout.BeginHorizontal();

		GUILayout.FlexibleSpace();

		alignmentBackup = GUI.skin.button.alignment;
		GUI.skin.button.alignment = TextAnchor.MiddleCenter;

		// Setting isLoading blocks marker clicks and the bottom buttons while the scene loads.
		if (progress >= 100 && GUILayout.Button("ACCEPT"))
		{
			GameManager.LoadScene("Gameplay");
			showInfo = false;
			infoText = string.Empty;

			isLoading = true;
		}

		// Closing leaves the GameManager quest selection in place; the next marker click
		// overwrites it.
		if (GUILayout.Button("CANCEL"))
		{
			showInfo = false;
			infoText = string.Empty;
		}

		GUI.skin.button.alignment = alignmentBackup;

		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();

		GUILayout.FlexibleSpace();
	}
}
