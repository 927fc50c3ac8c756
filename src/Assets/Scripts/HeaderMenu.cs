/*
 * Messages wait in a list and OnGUI draws only the first; pressing its button removes it and runs
 * its callback, so the next one shows on a later frame. Each frame OnGUI draws exactly one thing,
 * chosen by priority: a queued message, then the server notice while serverMessages is above zero,
 * then the loading notice while loadingCountdown runs, then the open header bar, else the MENU
 * tab. CanDrawOtherGUI reports the same states to the screens. The help ids already seen are kept
 * as comma-separated ints in PlayerPrefs "helpViewed": Awake reads them and ShowHelp rewrites
 * them.
 */
using UnityEngine;
using System.Collections.Generic;

// The header bar over every screen (a MENU tab that opens the bar to go to the main screens)
// and the modal message box: OK / OK-Cancel messages, first-time help, and the "contacting
// server" and "loading" notices. While one of these shows, screens skip their own GUI.
public class HeaderMenu : MonoBehaviour
{
	public delegate void CallbackFunction();

	/// <summary>
	/// Each value's position indexes helpTexts and is the int saved in PlayerPrefs, so inserting or
	/// reordering values changes both the text shown and the meaning of ids already saved.
	/// </summary>
	public enum HelpID
	{
		world, challenge, deckBuilder, merchant, dailyRewards,
		cardView, heroView, heroAbility, enemyCard, allies, allyAttack, allyAbility,
		sacrifice, sacrificeMore, sacrificeSkip, dragAndDrop, action0, action1, target
	}

	/// <summary>
	/// One text per HelpID, in the same order; ShowHelp looks a text up with (int)id.
	/// </summary>
	static readonly string[] helpTexts = {
		"Welcome to the world map! Choose a quest to fight an opponent, or use the menu to find live opponents.",
		"Join a game from the list, or create your own and wait for an opponent.",
		"Drag cards between your library and your deck. A deck needs a hero and at least 30 cards.",
		"Buy booster packs with Shadow Crystals to grow your library.",
		"Open the chest to get your daily reward card.",
		"Tap a card to see it in full.",
		"This is your hero. If its health drops to zero, you lose.",
		"Your hero has an ability: pay its cost in shadow energy to use it.",
		"This card belongs to your opponent.",
		"Allies fight for you. They can attack the turn after they arrive.",
		"Tap ATTACK, then choose a target for this ally.",
		"This ally has an ability: use it by paying its cost.",
		"Sacrifice a card from your hand to gain a resource, or skip.",
		"More resources let you play stronger cards.",
		"You have plenty of resources: you can skip the sacrifice this turn.",
		"Drag an ally onto an enemy to attack it.",
		"You have nothing left to play: tap END TURN.",
		"Highlighted cards can be played or used: tap one to act.",
		"Choose a target for the card."
	};

	/// <summary>
	/// One queued dialog: hasCancel chooses between one and two buttons, and either callback may be
	/// null.
	/// </summary>
	class Message
	{
		public string text;
		public CallbackFunction ok;
		public CallbackFunction cancel;
		public bool hasCancel;
	}

	public static Color yellowColor = new Color(1f, 0.82f, 0.2f);
	public static int headerHiddenHeight = 20;
	/// <summary>
	/// Seconds left on the loading notice; Update counts it down, and while it is above zero
	/// CanDrawOtherGUI is false.
	/// </summary>
	public static float loadingCountdown;

	public List<HelpID> helpViewed = new List<HelpID>();
	public Texture2D notificationBG;

	static HeaderMenu instance;
	/// <summary>
	/// Nesting depth of DisplayServerMessage(true) calls that have not yet been matched by a false.
	/// </summary>
	static int serverMessages;
	List<Message> messages = new List<Message>();
	bool showHeader;

	// The header lives on the persistent GameManager object.
	public static HeaderMenu Instance {
		get {
			if (instance == null) {
				// AddComponent runs Awake, which already sets instance, so both assignments store
				// the same component.
				instance = GameManager.Instance.gameObject.AddComponent<HeaderMenu>();
			}
			return instance;
		}
	}

	public void Awake()
	{
		instance = this;
		notificationBG = Resources.Load("GUI/notificationBG", typeof(Texture2D)) as Texture2D;
		// With no saved value the split yields one empty string, which the check below skips.
		foreach (string id in PlayerPrefs.GetString("helpViewed", string.Empty).Split(',')) {
			if (id != string.Empty) {
				helpViewed.Add((HelpID)int.Parse(id));
			}
		}
	}

	public void HideHeader()
	{
		showHeader = false;
	}

	public static void ShowMessageOK(string text)
	{
		ShowMessageOK(text, null);
	}

	public static void ShowMessageOK(string text, CallbackFunction callback)
	{
		Message m = new Message();
		m.text = text;
		m.ok = callback;
		Instance.messages.Add(m);
	}

	public static void ShowMessageOKCancel(string text, CallbackFunction ok, CallbackFunction cancel)
	{
		Message m = new Message();
		m.text = text;
		m.ok = ok;
		m.cancel = cancel;
		m.hasCancel = true;
		Instance.messages.Add(m);
	}

	// Shows a help text the first time only; when it was seen, the callback runs at once.
	public static void ShowHelp(HelpID id)
	{
		ShowHelp(id, null);
	}

	public static void ShowHelp(HelpID id, CallbackFunction callback)
	{
		HeaderMenu header = Instance;
		if (header.helpViewed.Contains(id)) {
			if (callback != null) {
				callback();
			}
			return;
		}
		// The id is recorded and saved before the text is shown, so it counts as seen even if OK
		// is never pressed; the whole list is rewritten each time, e.g. world then target saves
		// "0,18".
		header.helpViewed.Add(id);
		List<string> ids = new List<string>();
		foreach (HelpID viewed in header.helpViewed) {
			ids.Add(((int)viewed).ToString());
		}
		PlayerPrefs.SetString("helpViewed", string.Join(",", ids.ToArray()));
		ShowMessageOK(helpTexts[(int)id], callback);
	}

	// Shown while the game waits for the server; calls nest.
	public static void DisplayServerMessage(bool show)
	{
		// Clamped at zero so an extra hide cannot go negative; two shows and one hide leave 1, and
		// the notice stays up.
		serverMessages = Mathf.Max(0, serverMessages + (show ? 1 : -1));
	}

	public static bool IsShowingMessage()
	{
		return instance != null && instance.messages.Count > 0;
	}

	public static bool CanDrawOtherGUI()
	{
		// A missing instance counts as no message queued and the header closed.
		return !IsShowingMessage() && serverMessages == 0 && loadingCountdown <= 0 && (instance == null || !instance.showHeader);
	}

	public void Update()
	{
		if (loadingCountdown > 0) {
			loadingCountdown -= Time.deltaTime;
		}
	}

	public void OnGUI()
	{
		// A lower depth draws on top, so this GUI covers any OnGUI with a higher depth.
		GUI.depth = -10;
		int scale = GameManager.GetGUIScale();
		headerHiddenHeight = 20 * scale;
		GameManager.GetNewGUISkin();

		// Only one branch runs per frame, so a queued message hides the server and loading notices
		// as well as the header.
		if (messages.Count > 0) {
			DrawMessage(messages[0], scale);
		} else if (serverMessages > 0) {
			GUI.Box(CenterRect(300 * scale, 60 * scale), "Contacting server...");
		} else if (loadingCountdown > 0) {
			GUI.Box(CenterRect(300 * scale, 60 * scale), "Loading...");
		} else if (showHeader) {
			DrawHeader(scale);
		} else if (GUI.Button(new Rect((Screen.width - 100 * scale) / 2, 0, 100 * scale, headerHiddenHeight), "MENU")) {
			showHeader = true;
		}
		GameManager.GetGUISkin();
	}

	void DrawMessage(Message m, int scale)
	{
		Rect box = CenterRect(400 * scale, 200 * scale);
		GameManager.buttons.Add(box);
		GUI.Box(box, string.Empty);
		GUI.Label(new Rect(box.x + 20 * scale, box.y + 20 * scale, box.width - 40 * scale, box.height - 80 * scale), m.text);
		Rect button = new Rect(box.x + (box.width - 100 * scale) / 2, box.y + box.height - 50 * scale, 100 * scale, 35 * scale);
		// With two buttons, OK moves left of centre: on a 400-wide box at scale 1, OK starts at
		// x+90 and Cancel at x+210, each 100 wide with a 20 gap.
		if (m.hasCancel) {
			button.x = box.x + box.width / 2 - 110 * scale;
		}
		if (GUI.Button(button, "OK")) {
			Close(m, m.ok);
		}
		button.x = box.x + box.width / 2 + 10 * scale;
		if (m.hasCancel && GUI.Button(button, "Cancel")) {
			Close(m, m.cancel);
		}
	}

	void Close(Message m, CallbackFunction callback)
	{
		GameManager.PressedGUIButton();
		// Removed before the callback runs, so a message the callback queues is added behind any
		// others still waiting.
		messages.Remove(m);
		if (callback != null) {
			callback();
		}
	}

	void DrawHeader(int scale)
	{
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, 40 * scale));
		GUILayout.BeginHorizontal();
		GUILayout.Label(GameManager.Instance.playerName + "   " + GameManager.GetPlayerMoney() + "g   " + GameManager.GetPlayerShadowCrystals() + " crystals");
		GUILayout.FlexibleSpace();
		string[] labels = { "World Map", "Lobby", "Deck Builder", "Merchant", "Messages" };
		string[] scenes = { "WorldMap", "Lobby", "DeckBuilder", "Merchant", "Message" };
		for (int i = 0; i < labels.Length; i++) {
			if (GUILayout.Button(labels[i])) {
				showHeader = false;
				// The header always opens the deck builder in Normal mode.
				if (scenes[i] == "DeckBuilder") {
					GameManager.deckBuilderType = GameManager.DeckBuilderTypeEnum.Normal;
				}
				GameManager.LoadScene(scenes[i]);
			}
		}
		// The music setting (PlayerPrefs "music", read by AudioManager when it starts).
		bool musicOn = PlayerPrefs.GetInt("music", 1) == 1;
		if (GUILayout.Button(musicOn ? "Music: On" : "Music: Off")) {
			// The stored setting is flipped and AudioManager is told the new state in the same
			// click.
			PlayerPrefs.SetInt("music", musicOn ? 0 : 1);
			AudioManager.SetSound(!musicOn);
		}
		if (GUILayout.Button("Close")) {
			showHeader = false;
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	static Rect CenterRect(float width, float height)
	{
		return new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);
	}
}
