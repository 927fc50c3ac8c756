using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

// The persistent hub, created once by the start and kept across scenes: player data and decks,
// the game web server calls (BuildConfig.url), the real-time match server (Jasmine, a line-based
// TCP relay at BuildConfig.jasmineServer:jasminePort), GUI helpers and scene loading.
// Server replies are lines: the first starts with "OK" or "KO" (KO is followed by the reason);
// values follow one per line, records with fields joined by ";;;", card lists with ",".
public class GameManager : MonoBehaviour
{
	public delegate void CallbackFunction();

	public enum MoveTypeEnum { cast, target, sacrifice, attack, endTurn }
	public enum DeckBuilderTypeEnum { Normal, AI, meltdown }
	public enum SFSStateEnum { zero, connecting, loggingIn, joining, connected }

	// Player (filled by LoginRefresh).
	public string login = string.Empty;
	public string playerId = "0";
	public string playerName = "Player";
	public int playerLevel = 1;
	public int playerMoney;
	public bool playerDailyRewardAvailable;
	public int playerDailyRewardCard;
	public int chatEnabled = 1;
	public float gameSpeed = 1f;
	public bool showGUI = true;

	// Text of the last server reply (DoPost).
	public string postMessage = string.Empty;
	public SFSClient smartFox = new SFSClient();

	public static bool isOffline;
	public static bool forceUpdate;
	public static bool isServerProcessing;
	public static bool forceBuyCrystals;
	public static int unreadMessages;
	public static int friendRequests;
	public static bool showedUnreadMessages;
	public static bool showedFriendRequests;
	public static int unopenedCOTC;
	public static int unopenedDP;
	public static int unopenedSF;

	// Decks: card numbers (set in the number: +10000 Prophecies, +20000 Fates).
	public static int deckID = 1;
	public static List<string> savedDecks = new List<string>();
	public static DeckBuilderTypeEnum deckBuilderType = DeckBuilderTypeEnum.Normal;
	public static int cotcPacks;
	public static int dpPacks;
	public static int sfPacks;

	// Match: quest id (single player), game id (multiplayer, 0 = none), tournament id.
	public static int qid;
	public static int mid;
	public static int tid;
	public static string mpw = string.Empty;
	public static bool mpIsObserving;
	public static string mpState = string.Empty;
	public static string mpName1 = string.Empty;
	public static string mpName2 = string.Empty;
	public static string mpVictor = string.Empty;
	// Moves of the match, oldest first, joined by '#' (see RecordMove); mpTurnIndex counts
	// those already played on this client.
	public static string mpHistory = string.Empty;
	public static int mpTurnIndex;
	public static int mpTurnTime = 60;
	public static float mpTimeSinceMove;
	public static DateTime lastMpPing = DateTime.Now;
	public static int drawOffers;
	public static bool endingGame;
	public static List<string> mpChatText = new List<string>();
	public static SFSStateEnum SFSState = SFSStateEnum.zero;

	// Lobby and tournaments.
	public static List<MPGameInfo> mpGames = new List<MPGameInfo>();
	public static List<TournamentCommonInfo> toursList = new List<TournamentCommonInfo>();
	public static TournamentInfo tournamentInfo = new TournamentInfo();
	public static TourNow tourNow = new TourNow();
	public static bool isTourObserving;
	public static List<FriendInfo> friends = new List<FriendInfo>();
	public static UserRankingInfo rankingInfo = new UserRankingInfo();

	// Screens and GUI.
	public static string nextSceneName = string.Empty;
	public static GameObject screenManagerObject;
	public static int exitCount;
	public static float oneSecond = 1f;
	public static List<Rect> buttons = new List<Rect>();
	public static float buttonPressCountdown;
	public static Vector3 lastMousePos;
	public static bool isCardDraging;
	public static GameObject cardDragingObj;
	public static AssetBundle cardAssetBundle;
	public static AssetBundle cardAssetBundleDP;
	public static AssetBundle cardAssetBundleSF;

	static GameManager instance;
	static List<Rect> lastButtons = new List<Rect>();
	static GUISkin guiSkin;
	static GUISkin newGUISkin;
	static Vector2 dragPos;
	static bool dragging;
	static List<int> playerLibrary = new List<int>();
	static List<int> playerDeck = new List<int>();
	static List<int> enemyDeck = new List<int>();
	static List<int> aiDeck = new List<int>();
	static List<int>[] mpDecks = { new List<int>(), new List<int>() };
	static int sfsRoom;
	static DateTime lastSFSPing = DateTime.Now;

	int playerShadowCrystals;
	bool postFailed;

	public static GameManager Instance {
		get {
			if (instance == null) {
				// AddComponent runs Awake at once, which sets instance and keeps the object across
				// scenes.
				instance = new GameObject("GameManager").AddComponent<GameManager>();
			}
			return instance;
		}
	}

	public void Awake()
	{
		// Destroy(this) removes only the second component; the first GameManager stays.
		if (instance != null && instance != this) {
			Destroy(this);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		// The stored login is read before Start's LoginRefresh sends it.
		login = PlayerPrefs.GetString("login", login);
	}

	public void Start()
	{
		LoginRefresh();
	}

	public void Update()
	{
		if (buttonPressCountdown > 0) {
			buttonPressCountdown -= Time.deltaTime;
		}
		// Buttons drawn last frame still count for this frame's taps.
		List<Rect> swap = lastButtons;
		lastButtons = buttons;
		swap.Clear();
		buttons = swap;
		lastMousePos = Input.mousePosition;

		// Lets other code ask for a refresh from the main loop.
		if (forceUpdate) {
			forceUpdate = false;
			LoginRefresh();
		}

		string line;
		while ((line = smartFox.Receive()) != null) {
			SFSReceive(line);
		}
		if (SFSState == SFSStateEnum.connected && (DateTime.Now - lastSFSPing).TotalSeconds > 30) {
			lastSFSPing = DateTime.Now;
			smartFox.Send("PING");
		}
	}

	public void OnApplicationQuit()
	{
		smartFox.Disconnect();
	}

	#region Scenes and GUI helpers

	public static void LoadScene(string sceneName)
	{
		Debug.Log("LoadScene " + sceneName);
		nextSceneName = sceneName;
		// Both lists are cleared so the old scene's buttons catch no taps.
		buttons.Clear();
		lastButtons.Clear();
		Application.LoadLevel(sceneName);
	}

	// 1 on screens up to about 1520x1240, 2 above, 4 on very large screens.
	public static int GetGUIScale()
	{
		// Integer division. 2560x1440 gives min(3, 2) = 2; 3 rounds down to 2, and a screen below
		// 760x620 gives 0, which becomes 1.
		int scale = Mathf.Min(Screen.width / 760, Screen.height / 620);
		if (scale >= 4) {
			return 4;
		}
		return scale >= 2 ? 2 : 1;
	}

	public static GUISkin GetGUISkin()
	{
		if (guiSkin == null) {
			guiSkin = Resources.Load("GUI/Skin", typeof(GUISkin)) as GUISkin;
		}
		return UseSkin(guiSkin);
	}

	// The newer skin, with the "button_red", "button_box", "text" ... styles.
	public static GUISkin GetNewGUISkin()
	{
		if (newGUISkin == null) {
			newGUISkin = Resources.Load("GUI/NewSkin", typeof(GUISkin)) as GUISkin;
		}
		return UseSkin(newGUISkin);
	}

	static GUISkin UseSkin(GUISkin skin)
	{
		if (skin != null) {
			GUI.skin = skin;
		}
		return GUI.skin;
	}

	public static Rect GetScreenRect()
	{
		return new Rect(0, 0, Screen.width, Screen.height);
	}

	// A centred window.
	public static Rect GetGUIRect()
	{
		int scale = GetGUIScale();
		// At scale 2 on 1920x1080: 840x640 at (540, 220).
		float width = Mathf.Min(Screen.width, 420 * scale);
		float height = Mathf.Min(Screen.height, 320 * scale);
		return new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);
	}

	public static void GUILayoutBottomRight()
	{
		GUILayout.BeginArea(GetScreenRect());
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
	}

	public static void GUILayoutBottomRightEnd()
	{
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	public static void GUILayoutBottomCenter()
	{
		GUILayoutBottomRight();
	}

	public static void GUILayoutBottomCenterEnd()
	{
		GUILayout.FlexibleSpace();
		GUILayoutBottomRightEnd();
	}

	public static void GUILayoutTopCenter()
	{
		GUILayout.BeginArea(GetScreenRect());
		GUILayout.BeginVertical();
		GUILayout.Space(HeaderMenu.headerHiddenHeight);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
	}

	public static void GUILayoutTopCenterEnd()
	{
		GUILayoutFullCenterEnd();
	}

	public static void GUILayoutFullCenter()
	{
		GUILayoutBottomRight();
	}

	public static void GUILayoutFullCenterEnd()
	{
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	// A GUI button was pressed: the same touch must not also click a card for a moment.
	public static void PressedGUIButton()
	{
		// Counted down in Update.
		buttonPressCountdown = 0.3f;
	}

	// Whether a screen position (Input.mousePosition) lies on a GUI button drawn this frame or the last.
	public bool IsButtonTap(Vector3 position)
	{
		// Input's y grows upward and GUI's downward: at height 1080, mouse y 100 is GUI y 980.
		Vector2 guiPos = new Vector2(position.x, Screen.height - position.y);
		foreach (Rect r in buttons) {
			if (r.Contains(guiPos)) {
				return true;
			}
		}
		foreach (Rect r in lastButtons) {
			if (r.Contains(guiPos)) {
				return true;
			}
		}
		return false;
	}

	// Scrolls a scroll view by dragging a finger on touch screens.
	public static Vector2 DragScrollView(Vector2 scrollPosition)
	{
		if (Input.touchCount != 1) {
			// Any other touch count ends the drag, so the next touch starts without a jump.
			dragging = false;
			return scrollPosition;
		}
		Vector2 pos = Input.GetTouch(0).position;
		if (dragging) {
			scrollPosition.y += pos.y - dragPos.y;
		}
		dragPos = pos;
		dragging = true;
		return scrollPosition;
	}

	#endregion

	#region Web server

	// Posts "key=value" lines (data) as form fields, with the player's login, to
	// BuildConfig.url/page; the reply text is left in postMessage ("KO" + error when unreachable).
	public IEnumerator DoPost(string page, string data = "")
	{
		WWW www = Request(page, data);
		yield return www;
		Reply(www);
	}

	WWW Request(string page, string data)
	{
		WWWForm form = new WWWForm();
		form.AddField("login", login);
		// Each line is split at its first '=', so a value may hold '=' but no newline (ValidateIAP
		// strips them from the receipt). Lines with no '=' or that start with one are dropped.
		foreach (string line in data.Split('\n')) {
			int eq = line.IndexOf('=');
			if (eq > 0) {
				form.AddField(line.Substring(0, eq), line.Substring(eq + 1));
			}
		}
		return new WWW(BuildConfig.url + "/" + page, form);
	}

	// Keeps the reply of a finished request in postMessage and returns it; the server calls
	// below read their own reply at once, so that other requests under way cannot mix in.
	string Reply(WWW www)
	{
		// An instance field shared by all requests. Callers read it right after Reply, before they
		// yield again.
		postFailed = www.error != null;
		if (postFailed) {
			Debug.Log("Post to " + www.url + " failed: " + www.error);
			postMessage = "KO Could not reach the server (" + www.error + ")";
		} else {
			// CR removed and the reply trimmed, so it splits cleanly on '\n' and the "OK" test
			// works. Trailing empty lines disappear.
			postMessage = www.text.Replace("\r", string.Empty).Trim();
		}
		return postMessage;
	}

	// Posts, then hands the reply lines to onOK when it starts with "OK"; a KO reply is shown
	// to the player when report is set. done runs in both cases.
	static void Post(string page, string data, Action<string[]> onOK, bool report, CallbackFunction done)
	{
		Instance.StartCoroutine(Instance.PostAndRead(page, data, onOK, report, done));
	}

	static void Post(string page, string data, Action<string[]> onOK, bool report)
	{
		Post(page, data, onOK, report, null);
	}

	IEnumerator PostAndRead(string page, string data, Action<string[]> onOK, bool report, CallbackFunction done)
	{
		WWW www = Request(page, data);
		yield return www;
		string reply = Reply(www);
		if (reply.StartsWith("OK")) {
			if (onOK != null) {
				onOK(reply.Split('\n'));
			}
		} else if (report) {
			HeaderMenu.ShowMessageOK(Reason(reply));
		}
		if (done != null) {
			done();
		}
	}

	// The text of a KO reply.
	public static string Reason(string reply)
	{
		// A bare "KO" falls back to the default message. A reply that is neither OK nor KO is
		// shown as it is.
		string reason = reply.StartsWith("KO") ? reply.Substring(2).Trim() : reply;
		return reason == string.Empty ? "The server refused the request." : reason;
	}

	static string Line(string[] lines, int i)
	{
		// Past the end gives an empty string, so a short reply never throws.
		return i < lines.Length ? lines[i] : string.Empty;
	}

	static int Int(string text)
	{
		int value;
		// Empty or bad text reads as 0.
		int.TryParse(text, out value);
		return value;
	}

	static string[] Fields(string record)
	{
		return record.Split(new string[] { ";;;" }, StringSplitOptions.None);
	}

	static List<int> ParseCards(string csv)
	{
		List<int> cards = new List<int>();
		foreach (string s in csv.Split(',')) {
			int n;
			// An empty list gives no cards; bad entries are skipped.
			if (int.TryParse(s, out n)) {
				cards.Add(n);
			}
		}
		return cards;
	}

	static string JoinCards(List<int> cards)
	{
		List<string> parts = new List<string>();
		foreach (int c in cards) {
			parts.Add(c.ToString());
		}
		return string.Join(",", parts.ToArray());
	}

	// "cotc,dp,sf" counts of unopened packs.
	static void SetUnopened(string packs)
	{
		string[] p = packs.Split(',');
		unopenedCOTC = Int(Line(p, 0));
		unopenedDP = Int(Line(p, 1));
		unopenedSF = Int(Line(p, 2));
	}

	#endregion

	#region Player

	// login.php a=refresh: OK, id, name, level, gold, crystals, chatEnabled, unread messages,
	// friend requests, daily reward available (0/1), unopened packs "cotc,dp,sf", deck slot,
	// current deck, library, then one saved deck per line (a new player: an empty name).
	// Unreachable server: offline play.
	public static void LoginRefresh()
	{
		Instance.StartCoroutine(Instance._LoginRefresh());
	}

	IEnumerator _LoginRefresh()
	{
		WWW www = Request("login.php", "a=refresh");
		yield return www;
		string reply = Reply(www);
		// Only an unreachable server means offline; a KO does not.
		isOffline = postFailed;
		if (!reply.StartsWith("OK")) {
			Debug.Log("Login: " + reply);
			if (isOffline) {
				// Offline play still leaves the Login scene.
				LeaveLogin();
			} else if (Application.loadedLevelName == "Login") {
				HeaderMenu.ShowMessageOK(Reason(reply));
			}
			yield break;
		}
		string[] lines = reply.Split('\n');
		playerId = Line(lines, 1);
		playerName = Line(lines, 2);
		playerLevel = Int(Line(lines, 3));
		playerMoney = Int(Line(lines, 4));
		playerShadowCrystals = Int(Line(lines, 5));
		chatEnabled = Int(Line(lines, 6));
		unreadMessages = Int(Line(lines, 7));
		friendRequests = Int(Line(lines, 8));
		playerDailyRewardAvailable = Line(lines, 9) == "1";
		SetUnopened(Line(lines, 10));
		deckID = Int(Line(lines, 11));
		playerDeck = ParseCards(Line(lines, 12));
		playerLibrary = ParseCards(Line(lines, 13));
		ReadSavedDecks(lines, 14);
		LeaveLogin();
	}

	// The Login scene leads on once the player is known: a new player (no name yet) chooses a
	// hero, else the update screen (then the world map); offline play goes to the update screen.
	void LeaveLogin()
	{
		if (Application.loadedLevelName == "Login") {
			LoadScene(!isOffline && playerName == string.Empty ? "ChooseHero" : "UpdateGame");
		}
	}

	// login.php a=choose_hero, name, hero: a new player's name and starter hero; the callback reads postMessage.
	public static void ChooseHero(string name, int hero, CallbackFunction callback)
	{
		Post("login.php", "a=choose_hero\nname=" + name + "\nhero=" + hero, null, false, callback);
	}

	public static int GetPlayerMoney()
	{
		return Instance.playerMoney;
	}

	public static int GetPlayerShadowCrystals()
	{
		return Instance.playerShadowCrystals;
	}

	// award.php action=CheckDailyReward: OK, 1 when a reward waits.
	public static void CheckDailyRewards()
	{
		Post("award.php", "action=CheckDailyReward", delegate(string[] lines) {
			Instance.playerDailyRewardAvailable = Line(lines, 1) == "1";
		}, false);
	}

	// award.php action=OpenDailyReward: OK, the card won.
	public static void OpenDailyReward()
	{
		Post("award.php", "action=OpenDailyReward", delegate(string[] lines) {
			Instance.playerDailyRewardCard = Int(Line(lines, 1));
		}, true);
	}

	// iap.php inventory=1: OK, gold, crystals, unopened packs "cotc,dp,sf".
	public static void UpdateMerchantInventory()
	{
		Post("iap.php", "inventory=1", delegate(string[] lines) {
			Instance.playerMoney = Int(Line(lines, 1));
			Instance.playerShadowCrystals = Int(Line(lines, 2));
			SetUnopened(Line(lines, 3));
		}, false);
	}

	// iap.php purchase=<pack>: OK, gold, crystals, unopened packs, the cards got; the server
	// checks and takes the price. The cards join the library and the merchant opens them.
	public static void PurchasePack(int packId, CallbackFunction callback)
	{
		// Stays true until done runs, on OK and on KO alike.
		isServerProcessing = true;
		Post("iap.php", "purchase=" + packId, delegate(string[] lines) {
			Instance.playerMoney = Int(Line(lines, 1));
			Instance.playerShadowCrystals = Int(Line(lines, 2));
			SetUnopened(Line(lines, 3));
			List<int> cards = ParseCards(Line(lines, 4));
			playerLibrary.AddRange(cards);
			if (cards.Count > 0) {
				Merchant.SetOpenPackCards(Line(lines, 4), true);
				Merchant.SwitchScene(MERCHANT_STATE.OPEN);
			}
		}, true, delegate {
			isServerProcessing = false;
			if (callback != null) {
				callback();
			}
		});
	}

	// iap.php validate=<product>, receipt, signature, oid: the server checks the store receipt;
	// OK, crystals (paid) or KO (refused). Only the server's answer credits anything; the pending
	// receipt is kept for a retry when the server could not be reached.
	public static void ValidateIAP(string receipt, string signature, string oid, string identifier)
	{
		string data = "validate=" + identifier + "\nreceipt=" + receipt.Replace("\n", string.Empty)
			+ "\nsignature=" + signature.Replace("\n", string.Empty) + "\noid=" + oid;
		Instance.StartCoroutine(Instance._ValidateIAP(data));
	}

	IEnumerator _ValidateIAP(string data)
	{
		WWW www = Request("iap.php", data);
		yield return www;
		string reply = Reply(www);
		// Unreachable: the IAP_ keys stay, so the receipt can be sent again.
		if (postFailed) {
			yield break;
		}
		// Any answer from the server, OK or KO, clears the pending receipt.
		foreach (string key in new string[] { "IAP_receipt", "IAP_signature", "IAP_productIdentifier", "IAP_oid" }) {
			PlayerPrefs.DeleteKey(key);
		}
		if (reply.StartsWith("OK")) {
			playerShadowCrystals = Int(Line(reply.Split('\n'), 1));
			HeaderMenu.ShowMessageOK("Your purchase has been validated. Thank you!");
		} else {
			HeaderMenu.ShowMessageOK("Your purchase could not be validated: " + Reason(reply));
		}
	}

	#endregion

	#region Decks

	public static List<int> GetPlayerLibrary()
	{
		// The Get...Deck methods return copies, so callers cannot change the stored lists.
		return new List<int>(playerLibrary.Count > 0 ? playerLibrary : StarterDeck(false));
	}

	public static List<int> GetPlayerDeck()
	{
		return new List<int>(playerDeck.Count > 0 ? playerDeck : StarterDeck(false));
	}

	public static List<int> GetEnemyDeck()
	{
		return new List<int>(enemyDeck.Count > 0 ? enemyDeck : StarterDeck(true));
	}

	public static List<int> GetAIDeck()
	{
		return new List<int>(aiDeck.Count > 0 ? aiDeck : StarterDeck(true));
	}

	public static void SetEnemyDeck(string cards)
	{
		enemyDeck = ParseCards(cards);
	}

	public static void SetEnemyDeck(List<int> cards)
	{
		enemyDeck = new List<int>(cards);
	}

	// The local player's deck in a multiplayer match (player 1's when observing), then the other one.
	public static List<int> GetMPPlayerDeck()
	{
		return new List<int>(mpDecks[LocalIsPlayer2() ? 1 : 0]);
	}

	public static List<int> GetMPEnemyDeck()
	{
		return new List<int>(mpDecks[LocalIsPlayer2() ? 0 : 1]);
	}

	static bool LocalIsPlayer2()
	{
		return !mpIsObserving && mpName2 == Instance.playerName;
	}

	// A plain deck to play with when none was loaded: a Human Warrior hero and two of each
	// human ally, or a Shadow Warrior hero and two of each shadow ally.
	static List<int> StarterDeck(bool shadow)
	{
		List<int> deck = new List<int>();
		deck.Add((int)(shadow ? CardsEnum.LOGAN_STONEBREAKER : CardsEnum.BORIS_SKULLCRUSHER));
		int first = (int)(shadow ? CardsEnum.DEATHBONE : CardsEnum.JASMINE_ROSECULT);
		// i / 2 gives each ally twice: first, first, first+1 ... first+14; with the hero, 31
		// cards. This relies on 15 allies numbered in a row from first.
		for (int i = 0; i < 30; i++) {
			deck.Add(first + i / 2);
		}
		return deck;
	}

	// deck.php a=load: OK, then one saved deck per line (hero first).
	public static void LoadDeck()
	{
		savedDecks.Clear();
		if (isOffline) {
			savedDecks.Add(JoinCards(GetPlayerDeck()));
			return;
		}
		Post("deck.php", "a=load", delegate(string[] lines) {
			ReadSavedDecks(lines, 1);
		}, true);
	}

	// The saved decks, one per line from the line first on.
	static void ReadSavedDecks(string[] lines, int first)
	{
		savedDecks.Clear();
		for (int i = first; i < lines.Length; i++) {
			if (lines[i] != string.Empty) {
				savedDecks.Add(lines[i]);
			}
		}
	}

	// deck.php a=save, slot, deck: saves the deck in the slot and makes it the active one (a new
	// slot costs crystals, taken by the server); OK, crystals, then the saved decks one per line.
	public static void SetPlayerDeck(List<int> deck, int slot, CallbackFunction callback)
	{
		if (isOffline) {
			playerDeck = new List<int>(deck);
			deckID = slot;
			if (callback != null) {
				callback();
			}
			return;
		}
		// Copied before the request, so changes the caller makes meanwhile do not alter what is
		// saved.
		List<int> saved = new List<int>(deck);
		Instance.StartCoroutine(Instance._SetPlayerDeck(saved, slot, callback));
	}

	IEnumerator _SetPlayerDeck(List<int> deck, int slot, CallbackFunction callback)
	{
		WWW www = Request("deck.php", "a=save\nslot=" + slot + "\ndeck=" + JoinCards(deck));
		yield return www;
		string reply = Reply(www);
		if (!reply.StartsWith("OK")) {
			// On KO the callback still runs, passed to the message box. playerDeck and deckID are
			// kept.
			HeaderMenu.ShowMessageOK(Reason(reply), ToHeader(callback));
			yield break;
		}
		string[] lines = reply.Split('\n');
		playerShadowCrystals = Int(Line(lines, 1));
		playerDeck = deck;
		deckID = slot;
		ReadSavedDecks(lines, 2);
		if (callback != null) {
			callback();
		}
	}

	static HeaderMenu.CallbackFunction ToHeader(CallbackFunction callback)
	{
		return callback == null ? null : new HeaderMenu.CallbackFunction(callback);
	}

	// world.php a=get_ai_deck: OK, the custom AI deck; then the deck builder opens on it.
	public static void GetAIDeckFromServer()
	{
		Post("world.php", "a=get_ai_deck", delegate(string[] lines) {
			aiDeck = ParseCards(Line(lines, 1));
			deckBuilderType = DeckBuilderTypeEnum.AI;
			LoadScene("DeckBuilder");
		}, true);
	}

	// world.php a=insert_ai_deck, deck: keeps the custom AI deck.
	public static void InsertAIDeck(List<int> deck)
	{
		aiDeck = new List<int>(deck);
		Post("world.php", "a=insert_ai_deck\ndeck=" + JoinCards(deck), null, false);
	}

	#endregion

	#region End of match

	public static void EndGameVictory()
	{
		PostResult("victory");
	}

	public static void EndGameLoss()
	{
		PostResult("loss");
	}

	public static void EndGameDraw()
	{
		PostResult("draw");
	}

	// lobby.php a=end_game, game_id, result (multiplayer) or world.php a=end_quest, quest_id,
	// result; OK, earned gold, earned xp, xp before, xp after, xp of the next level, gold, level.
	static void PostResult(string result)
	{
		// A nonzero mid means a multiplayer match.
		string page = mid != 0 ? "lobby.php" : "world.php";
		string data = mid != 0 ? "a=end_game\ngame_id=" + mid : "a=end_quest\nquest_id=" + qid;
		Post(page, data + "\nresult=" + result, delegate(string[] lines) {
			MatchStats stats = Singleton<MatchStats>.Instance;
			stats.EarnedGold = Int(Line(lines, 1));
			stats.EarnedXp = Int(Line(lines, 2));
			stats.StartXp = Int(Line(lines, 3));
			stats.EndXp = Int(Line(lines, 4));
			// At least 1, even when the line is missing.
			stats.NextLevelXp = Mathf.Max(1, Int(Line(lines, 5)));
			Instance.playerMoney = Int(Line(lines, 6));
			Instance.playerLevel = Int(Line(lines, 7));
		}, false);
	}

	#endregion

	#region Lobby

	// lobby.php a=list, search: OK, "rank;;;division;;;league", the number of games, one game per
	// line (id;;;state;;;player1;;;rating1;;;player2;;;rating2;;;victor;;;created;;;needPw;;;type),
	// then one tournament per line (id;;;size;;;cursize;;;lobby_id;;;host;;;round;;;state;;;champion;;;created;;;needPw;;;type).
	public static void LobbyList(string search)
	{
		Post("lobby.php", "a=list\nsearch=" + search, delegate(string[] lines) {
			string[] rank = Fields(Line(lines, 1));
			rankingInfo.rank = Line(rank, 0);
			rankingInfo.division = Line(rank, 1);
			rankingInfo.league = Line(rank, 2);
			int games = Int(Line(lines, 2));
			mpGames.Clear();
			toursList.Clear();
			for (int i = 3; i < lines.Length; i++) {
				if (lines[i] == string.Empty) {
					continue;
				}
				string[] f = Fields(lines[i]);
				if (i < 3 + games) {
					MPGameInfo g = new MPGameInfo();
					g.id = Int(Line(f, 0));
					g.state = Line(f, 1);
					g.player1 = Line(f, 2);
					g.rating1 = Line(f, 3);
					g.player2 = Line(f, 4);
					g.rating2 = Line(f, 5);
					g.victor = Line(f, 6);
					g.created = Line(f, 7);
					g.needPw = Line(f, 8);
					g.type = Line(f, 9);
					mpGames.Add(g);
				} else {
					TournamentCommonInfo t = new TournamentCommonInfo();
					t.id = Int(Line(f, 0));
					t.size = Int(Line(f, 1));
					t.cursize = Int(Line(f, 2));
					t.lobby_id = Int(Line(f, 3));
					t.host = Line(f, 4);
					t.round = Int(Line(f, 5));
					t.state = Line(f, 6);
					t.champion = Line(f, 7);
					t.created = Line(f, 8);
					t.needPw = Line(f, 9);
					t.type = Line(f, 10);
					toursList.Add(t);
				}
			}
		}, false);
	}

	// lobby.php a=create, type=normal, pw, deck: OK, game id; then wait for an opponent in the match.
	public static void LobbyCreateGame(string pw)
	{
		Post("lobby.php", "a=create\ntype=normal\npw=" + pw + "\ndeck=" + JoinCards(GetPlayerDeck()), EnterGame, true);
	}

	// lobby.php a=create, type=meltdown, pw, deck, packs "cotc,dp,sf": OK, game id; the entry fee paid, the gold is reloaded.
	public static void LobbyCreateMeltdownGame(string deck)
	{
		Post("lobby.php", "a=create\ntype=meltdown\npw=" + mpw + "\ndeck=" + deck
			+ "\npacks=" + cotcPacks + "," + dpPacks + "," + sfPacks, delegate(string[] lines) { LoginRefresh(); EnterGame(lines); }, true);
	}

	// lobby.php a=quick, deck: joins a waiting game or opens one; OK, game id.
	public static void LobbyQuickGame()
	{
		Post("lobby.php", "a=quick\ndeck=" + JoinCards(GetPlayerDeck()), EnterGame, true);
	}

	// A waiting game is joined (lobby.php a=join, game_id, pw, deck: OK, game id), a meltdown
	// one through its deck building; a started or finished one is watched (a=observe).
	public static void LobbyJoinGame(int index, string pw, string type)
	{
		MPGameInfo game = mpGames[index];
		if (game.state != "waiting") {
			Instance.LobbyJoinGameByLobbyID(game.id, pw);
			return;
		}
		Post("lobby.php", "a=join\ngame_id=" + game.id + "\npw=" + pw + "\ndeck=" + JoinCards(GetPlayerDeck()), delegate(string[] lines) {
			if (type.ToLower() == "meltdown") {
				LoginRefresh();   // the entry fee paid
				mid = Int(Line(lines, 1));
				mpIsObserving = false;
				deckBuilderType = DeckBuilderTypeEnum.meltdown;
				LoadScene("MeltdownSelect");
			} else {
				EnterGame(lines);
			}
		}, true);
	}

	// lobby.php a=observe, game_id, pw: OK, the game's state; the match is watched (live or replayed).
	public void LobbyJoinGameByLobbyID(int lobbyId, string pw)
	{
		Post("lobby.php", "a=observe\ngame_id=" + lobbyId + "\npw=" + pw, delegate(string[] lines) {
			ResetMatch(lobbyId, true);
			mpState = Line(lines, 1);
			LoadScene("Gameplay");
		}, true);
	}

	static void EnterGame(string[] lines)
	{
		// ResetMatch runs before connecting, because SFSJoinRoom reads mid and mpIsObserving.
		ResetMatch(Int(Line(lines, 1)), false);
		SFSConnectToServer();
		LoadScene("Gameplay");
	}

	static void ResetMatch(int gameId, bool observing)
	{
		mid = gameId;
		// qid 0 and a nonzero mid make PostResult report to the lobby.
		qid = 0;
		mpIsObserving = observing;
		mpState = "waiting";
		mpName1 = string.Empty;
		mpName2 = string.Empty;
		mpVictor = string.Empty;
		mpHistory = string.Empty;
		mpTurnIndex = 0;
		mpChatText.Clear();
		mpDecks[0].Clear();
		mpDecks[1].Clear();
	}

	// lobby.php a=check_game, game_id: KO when the game is gone, then back to the lobby.
	public IEnumerator CheckExistGame(int gameId)
	{
		WWW www = Request("lobby.php", "a=check_game\ngame_id=" + gameId);
		yield return www;
		if (!Reply(www).StartsWith("OK")) {
			HeaderMenu.ShowMessageOK("This game no longer exists.");
			mid = 0;
			LoadScene("Lobby");
		}
	}

	// lobby.php a=send_deck, game_id, deck: the meltdown deck of the joining player; OK.
	public static void LobbySendDraftDeck(int gameId, string deck)
	{
		Post("lobby.php", "a=send_deck\ngame_id=" + gameId + "\ndeck=" + deck, delegate(string[] lines) {
			EnterGame(new string[] { "OK", gameId.ToString() });
		}, true);
	}

	// lobby.php a=leave, game_id.
	public static void LobbyLeaveGame()
	{
		Post("lobby.php", "a=leave\ngame_id=" + mid, null, false);
		// The room is left before mid is cleared.
		SFSDisconnectGracefully();
		mid = 0;
		LoadScene("Lobby");
	}

	// lobby.php a=ping, game_id: OK, state, player1, player2, victor, deck of player1, deck of
	// player2, moves so far (as mpHistory). The decks are in draw order (the server shuffles them).
	public static void LobbyPing()
	{
		// gameId is captured, so a reply that arrives after mid changed is dropped.
		int gameId = mid;
		Post("lobby.php", "a=ping\ngame_id=" + gameId, delegate(string[] lines) {
			if (gameId != mid) {
				return;
			}
			// "awarded" is never overwritten by a ping.
			if (mpState != "awarded") {
				mpState = Line(lines, 1);
			}
			mpDecks[0] = ParseCards(Line(lines, 5));
			mpDecks[1] = ParseCards(Line(lines, 6));
			mpVictor = Line(lines, 4);
			mpName1 = Line(lines, 2);
			mpName2 = Line(lines, 3);
			string history = Line(lines, 7);
			// While a room is joined the room is the source of moves. Only a longer history is
			// taken, so moves already appended are never rolled back.
			if (sfsRoom == 0 && history.Length > mpHistory.Length) {
				mpHistory = history;
			}
		}, false);
	}

	// lobby.php a=friends, player_id: OK, then name;;;state per line (state friend, waiting or confirm).
	public static void LoadAllFriend(string id)
	{
		Post("lobby.php", "a=friends\nplayer_id=" + id, delegate(string[] lines) {
			friends.Clear();
			// friendRequests is recounted from the "confirm" entries.
			friendRequests = 0;
			for (int i = 1; i < lines.Length; i++) {
				if (lines[i] == string.Empty) {
					continue;
				}
				string[] f = Fields(lines[i]);
				FriendInfo friend = new FriendInfo();
				friend.name = Line(f, 0);
				friend.state = Line(f, 1);
				friends.Add(friend);
				if (friend.state == "confirm") {
					friendRequests++;
				}
			}
		}, false);
	}

	// lobby.php a=friend_add / friend_accept / friend_deny / friend_cancel / friend_remove, player_id, name: OK.
	public static void AddFriend(string id, string name)
	{
		FriendAction("friend_add", id, name);
	}

	public static void AcceptFriend(string id, string name)
	{
		FriendAction("friend_accept", id, name);
	}

	public static void DenyFriend(string id, string name)
	{
		FriendAction("friend_deny", id, name);
	}

	public static void CancelFriend(string id, string name)
	{
		FriendAction("friend_cancel", id, name);
	}

	public static void RemoveFriend(string id, string name)
	{
		FriendAction("friend_remove", id, name);
	}

	static void FriendAction(string action, string id, string name)
	{
		Post("lobby.php", "a=" + action + "\nplayer_id=" + id + "\nname=" + name, null, true);
	}

	#endregion

	#region Tournaments

	// tournament.php a=create, size, type, pw, deck: OK, tournament id.
	public static void LobbyCreateTournament(int size, string type, string pw)
	{
		Post("tournament.php", "a=create\nsize=" + size + "\ntype=" + type + "\npw=" + pw + "\ndeck=" + JoinCards(GetPlayerDeck()), delegate(string[] lines) {
			EnterTournament(Int(Line(lines, 1)), pw, false);
		}, true);
	}

	// tournament.php a=join, tour_id, pw, observe (0/1), deck: OK.
	public static void LobbyJoinTour(int index, string pw, string type, bool observe = false)
	{
		TournamentCommonInfo tour = toursList[index];
		Post("tournament.php", "a=join\ntour_id=" + tour.id + "\npw=" + pw + "\nobserve=" + (observe ? 1 : 0)
			+ "\ndeck=" + JoinCards(GetPlayerDeck()), delegate(string[] lines) {
			EnterTournament(tour.id, pw, observe);
		}, true);
	}

	static void EnterTournament(int id, string pw, bool observe)
	{
		tournamentInfo = new TournamentInfo();
		Tournament.currentFrame = TournamentFrame.waiting;
		if (observe) {
			tid = id;
		} else {
			tourNow.setTour(id, pw);
		}
		LoadScene("Tournaments");
	}

	// tournament.php a=start, tour_id: the host starts a full tournament; OK.
	public static void LobbyStartTournament()
	{
		Post("tournament.php", "a=start\ntour_id=" + tid, null, true);
	}

	// tournament.php a=update, tour_id, ping (0/1): OK, then
	// id;;;size;;;cursize;;;lobby_id;;;round;;;state;;;type;;;champion;;;matchPass,
	// the wait list ("id:name" joined by '#'), the chat (url-escaped), the matches
	// ("round:id1:name1:id2:name2" joined by '#'), then one game per line
	// (player1Id;;;player2Id;;;ratio;;;result;;;lobby_id;;;state). A ping may answer "OK" alone;
	// the reply is trimmed, so no matches yet leaves out the matches line.
	public static void TournamentUpdate(bool isPingOnly)
	{
		Post("tournament.php", "a=update\ntour_id=" + tid + "\nping=" + (isPingOnly ? 1 : 0), ReadTournament, false);
	}

	static void ReadTournament(string[] lines)
	{
		// A ping may answer "OK" alone; then tournamentInfo is left unchanged.
		if (lines.Length < 2) {
			return;
		}
		// The shared tournamentInfo object is updated in place.
		TournamentInfo info = tournamentInfo;
		string[] f = Fields(lines[1]);
		info.id = Int(Line(f, 0));
		info.size = Int(Line(f, 1));
		info.cursize = Int(Line(f, 2));
		info.lobby_id = Int(Line(f, 3));
		info.round = Int(Line(f, 4));
		info.type = Line(f, 6);
		info.champion = Line(f, 7);
		info.matchPass = Line(f, 8);
		info.state = Line(f, 5);
		info.waitList.Clear();
		foreach (string player in Line(lines, 2).Split('#')) {
			if (player != string.Empty) {
				info.waitList.Add(player);
			}
		}
		info.chatText = WWW.UnEscapeURL(Line(lines, 3));
		info.matches = Line(lines, 4);
		info.ListTournamentGame.Clear();
		for (int i = 5; i < lines.Length; i++) {
			if (lines[i] == string.Empty) {
				continue;
			}
			string[] g = Fields(lines[i]);
			Tournament_Game game = new Tournament_Game();
			game.Player1_ID = Line(g, 0);
			game.Player2_ID = Line(g, 1);
			game.ratio = Line(g, 2);
			game.result = Line(g, 3);
			game.lobby_id = Int(Line(g, 4));
			game.state = Line(g, 5);
			// Keyed by the two player ids joined. A later line for the same pair replaces the
			// earlier one.
			info.ListTournamentGame[game.Player1_ID + game.Player2_ID] = game;
		}
	}

	// tournament.php a=leave, tour_id.
	public static void TournamentLeave()
	{
		Post("tournament.php", "a=leave\ntour_id=" + tid, null, false);
		tourNow.resetTour();
		tournamentInfo = new TournamentInfo();
		LoadScene("Lobby");
	}

	// tournament.php a=chat, tour_id, text (url-escaped).
	public static void TournamentChat(string text)
	{
		Post("tournament.php", "a=chat\ntour_id=" + tid + "\ntext=" + WWW.EscapeURL(text), null, false);
	}

	// tournament.php a=start_match, tour_id, opponent_id, round: OK, game id; the match starts.
	public static void TournamentStartMatch(int opponentId, int round)
	{
		Post("tournament.php", "a=start_match\ntour_id=" + tid + "\nopponent_id=" + opponentId + "\nround=" + round, EnterGame, true);
	}

	// tournament.php a=check_start, tour_id: OK once the draft or meltdown stage waits for this
	// player's deck, then the draft screen opens.
	public static void CheckStartDarftTourDeck(int tourId)
	{
		Post("tournament.php", "a=check_start\ntour_id=" + tourId, delegate(string[] lines) {
			// Repeated checks do not load the scene again once it is loaded or loading.
			if (nextSceneName != "MeltdownSelect") {
				LoadScene("MeltdownSelect");
			}
		}, false);
	}

	// tournament.php a=choose_card, tour_id, index, card, pack, card_index: a draft pick.
	public static void ChooseTourLibraryCard(int tourId, int index, int card, int pack, int cardIndex)
	{
		Post("tournament.php", "a=choose_card\ntour_id=" + tourId + "\nindex=" + index + "\ncard=" + card
			+ "\npack=" + pack + "\ncard_index=" + cardIndex, null, false);
	}

	// tournament.php a=get_cards, tour_id, card_index: KO until every player picked; then OK,
	// the picks of the players ('#'), the next pack, the next card index.
	public static void GetLibraryCard(int cardIndex)
	{
		Post("tournament.php", "a=get_cards\ntour_id=" + tid + "\ncard_index=" + cardIndex, delegate(string[] lines) {
			TournamentDraftMode draft = DraftMode.Instance.tournamentDraft;
			// All four lines are needed. A KO (not everyone picked) never reaches here.
			if (draft != null && lines.Length >= 4) {
				draft.GoToNextTurn(lines[1], Int(lines[2]), Int(lines[3]));
			}
		}, false);
	}

	// tournament.php a=choose_deck, tour_id, index, deck: OK; back to the bracket.
	public static void ChooseTourDeck(int tourId, int index, string deck)
	{
		Post("tournament.php", "a=choose_deck\ntour_id=" + tourId + "\nindex=" + index + "\ndeck=" + deck, delegate(string[] lines) {
			LoadScene("Tournaments");
		}, true);
	}

	#endregion

	#region Real-time match server (Jasmine)

	// Line-based messages, fields joined by '|'. Client to server: LOGIN|name, JOIN|game|player
	// or JOIN|game|observer, MOVE|move, CHAT|text, END|victor, PING, LEAVE. Server to client:
	// LOGIN|OK (or LOGIN|KO|reason), JOIN|OK, START (both players are in the room), MOVE|move,
	// CHAT|name|text, END|victor, PING, LEFT|name. MOVE, CHAT and PING go to the others in the
	// room, END to everyone; a joiner first gets the room's earlier moves.
	public class SFSClient
	{
		/// <summary>
		/// client, writer and the queue are shared by the reader thread (Run) and the main thread,
		/// and are only touched under lock(received).
		/// </summary>
		TcpClient client;
		StreamWriter writer;
		Queue<string> received = new Queue<string>();

		public bool IsConnected {
			get { lock (received) return client != null && client.Connected; }
		}

		public void Connect(string host, int port)
		{
			// TcpClient.Connect blocks, so the connection and the reading loop run on their own
			// thread. A background thread does not keep the process alive at quit.
			Thread thread = new Thread(delegate() { Run(host, port); });
			thread.IsBackground = true;
			thread.Start();
		}

		void Run(string host, int port)
		{
			TcpClient c = new TcpClient();
			bool opened = false;
			try {
				c.Connect(host, port);
				opened = true;
				StreamReader reader = new StreamReader(c.GetStream());
				lock (received) {
					client = c;
					writer = new StreamWriter(c.GetStream());
					writer.NewLine = "\n";
					// One Send is one line sent at once; "\n" matches the server's line framing on
					// every platform.
					writer.AutoFlush = true;
					// Queued under the same lock that sets writer, so when the main thread handles
					// @CONNECTED and sends LOGIN, Send can already write.
					received.Enqueue("@CONNECTED");
				}
				string line;
				while ((line = reader.ReadLine()) != null) {
					lock (received) received.Enqueue(line);
				}
			} catch (Exception e) {
				// After Disconnect, client is null or a newer connection, so the error from the
				// closed socket is not logged. A failed connect (opened false) always is.
				if (!opened || client == c) {
					Debug.Log("Jasmine: " + e.Message);
				}
			}
			// Unless Disconnect closed it, the connection failed or was lost.
			lock (received) {
				// The same test keeps a closed connection from queueing @DISCONNECTED, which would
				// reset the state of a newer connection.
				if (!opened || client == c) {
					client = null;
					writer = null;
					received.Enqueue("@DISCONNECTED");
				}
			}
		}

		public void Send(string line)
		{
			// Sharing the lock with Disconnect keeps writer from being cleared during a write.
			// With no connection the line is dropped.
			lock (received) {
				if (writer == null) {
					return;
				}
				try {
					writer.WriteLine(line);
				} catch (IOException e) {
					Debug.Log("Jasmine: " + e.Message);
				}
			}
		}

		public string Receive()
		{
			// null when empty; that ends the drain loop in Update.
			lock (received) return received.Count > 0 ? received.Dequeue() : null;
		}

		public void Disconnect()
		{
			lock (received) {
				if (client != null) {
					// Closing the socket ends the reader thread's ReadLine, which ends Run.
					client.Close();
				}
				client = null;
				writer = null;
			}
		}
	}

	public static void SFSConnectToServer()
	{
		SFSClient sfs = Instance.smartFox;
		// A connect or login under way joins the room itself when LOGIN|OK arrives, so no second
		// connection is opened.
		if (SFSState == SFSStateEnum.connecting || SFSState == SFSStateEnum.loggingIn) {
			return;
		}
		// Already logged in: go straight to joining.
		if (sfs.IsConnected) {
			SFSState = SFSStateEnum.joining;
			if (mid != 0) {
				SFSJoinRoom();
			}
			return;
		}
		SFSState = SFSStateEnum.connecting;
		// Cleared so the first JOIN after the new login is not skipped.
		sfsRoom = 0;
		sfs.Connect(BuildConfig.jasmineServer, BuildConfig.jasminePort);
	}

	// Joins the match's room (mid) once logged in; logging in joins it too.
	public static void SFSJoinRoom()
	{
		// Already in this room: sending JOIN again would clear mpHistory and replay the moves.
		if (sfsRoom == mid) {
			return;
		}
		// Not logged in yet. The LOGIN|OK handler calls this again.
		if (SFSState != SFSStateEnum.joining) {
			SFSConnectToServer();
			return;
		}
		// Set when JOIN is sent, before the server confirms. JOIN|OK only moves the state to
		// connected.
		sfsRoom = mid;
		mpHistory = string.Empty;   // the room sends the match's moves so far (mpTurnIndex of them are played)
		Instance.smartFox.Send("JOIN|" + mid + "|" + (mpIsObserving ? "observer" : "player"));
	}

	static void SFSReceive(string line)
	{
		// Split into at most three parts, so a chat text or move that holds '|' stays whole in the
		// last field; "CHAT|ann|a|b" gives name "ann" and text "a|b". A short message only gives
		// empty fields through Line.
		string[] f = line.Split(new char[] { '|' }, 3);
		// Any line from the server, its PING too, counts as a sign of life.
		lastMpPing = DateTime.Now;
		switch (f[0]) {
		// @CONNECTED and @DISCONNECTED are queued by SFSClient.Run, not sent by the server.
		// Commands not listed here, like PING, are ignored.
		case "@CONNECTED":
			SFSState = SFSStateEnum.loggingIn;
			Instance.smartFox.Send("LOGIN|" + Instance.playerName);
			break;
		case "@DISCONNECTED":
			SFSState = SFSStateEnum.zero;
			// Clearing sfsRoom lets SFSJoinRoom send JOIN again after a reconnect; it returns
			// early while sfsRoom equals mid.
			sfsRoom = 0;
			break;
		case "LOGIN":
			if (Line(f, 1) != "OK") {
				Debug.Log("Jasmine login refused: " + Line(f, 2));
				SFSDisconnectGracefully();
				break;
			}
			SFSState = SFSStateEnum.joining;
			if (mid != 0) {
				SFSJoinRoom();
			}
			break;
		case "JOIN":
			SFSState = SFSStateEnum.connected;
			break;
		case "START":
			// Both players are in: a ping fetches the names and decks.
			LobbyPing();
			break;
		case "MOVE":
			// Room moves come in order and are appended. mpTurnIndex is left as it is, because
			// these moves have yet to be played here.
			mpHistory += (mpHistory == string.Empty ? string.Empty : "#") + Line(f, 1);
			break;
		case "CHAT":
			string text = Line(f, 2);
			mpChatText.Add(Line(f, 1) + ": " + text);
			if (text.ToUpper() == "OFFER DRAW") {
				// Bit 2 is the other player's offer, bit 1 ours.
				OfferDraw(2);
			}
			break;
		case "END":
			mpState = "finished";
			mpVictor = Line(f, 1);
			// The match shows its end screen (Gameplay.Update, by mpVictor).
			if (GameModel.game != null && !mpIsObserving) {
				GameModel.game.exiting = true;
			}
			break;
		}
	}

	// Sends a chat line; "OFFER DRAW" from both players ends the match in a draw.
	public static void SFSChat(string text)
	{
		// One message per line, so newlines in the text become spaces.
		Instance.smartFox.Send("CHAT|" + text.Replace("\n", " "));
		// The server sends CHAT only to the others, so our own line is added here.
		mpChatText.Add(Instance.playerName + ": " + text);
		if (text.ToUpper() == "OFFER DRAW") {
			OfferDraw(1);
		}
	}

	static void OfferDraw(int who)
	{
		// With both bits set drawOffers is 3. OR makes a repeated offer change nothing.
		drawOffers |= who;
		// Both players' clients reach 3 and each sends END|DRAW. endingGame keeps one client from
		// sending it twice.
		if (drawOffers == 3 && !mpIsObserving && !endingGame) {
			SFSEndGame("DRAW");
		}
	}

	// Both players send the victor (a name or DRAW); the server's END finishes the match
	// (at once when the server cannot be reached).
	public static void SFSEndGame(string victor)
	{
		// Set before sending, so a draw offer handled later sends no second END.
		endingGame = true;
		if (Instance.smartFox.IsConnected) {
			Instance.smartFox.Send("END|" + victor);
		} else {
			mpState = "finished";
			mpVictor = victor;
		}
	}

	public static void SFSDisconnectGracefully()
	{
		// LEAVE must go out before Disconnect clears writer. After that, Send does nothing.
		Instance.smartFox.Send("LEAVE");
		Instance.smartFox.Disconnect();
		SFSState = SFSStateEnum.zero;
		sfsRoom = 0;
	}

	// A move of the local player: "name,type,owner,zone,index,button" where owner is 0 for the
	// mover's own card and 1 for the opponent's, zone is hero, hand, ally, item, resource,
	// graveyard, deck or none (no card), index the card's place in that zone, and button 1 when
	// it was played with the on-screen button. It joins mpHistory (counted as played) and, in a
	// multiplayer match, goes to the room. Cast and ability share "cast": a card in the hand is cast.
	public static void RecordMove(MoveTypeEnum type, ShadowEraCard card, bool fromButton = false)
	{
		// Observers never record moves.
		if (mpIsObserving) {
			return;
		}
		// ',' and '#' separate fields and moves, so they are removed from the name.
		string move = Instance.playerName.Replace(",", string.Empty).Replace("#", string.Empty) + "," + type + ","
			+ CardPlace(card) + "," + (fromButton ? 1 : 0);
		mpHistory += (mpHistory == string.Empty ? string.Empty : "#") + move;
		// After the append, every move up to our own counts as played; with three moves in
		// mpHistory, mpTurnIndex is 3.
		mpTurnIndex = mpHistory.Split('#').Length;
		// In single player (mid 0) the move is only recorded here.
		if (mid != 0) {
			Instance.smartFox.Send("MOVE|" + move);
		}
	}

	static string CardPlace(ShadowEraCard card)
	{
		if (card == null) {
			// No card: "0,none,-1".
			return "0,none,-1";
		}
		int side = card.ownerSide;
		string place = side + ",";
		// The zones are searched in this order and the first match wins.
		if (GameModel.GetHero(side) == card) {
			return place + "hero,0";
		}
		int index = Find(card, GameModel.HandCount(side), delegate(int i) { return GameModel.GetHand(side, i); });
		if (index >= 0) {
			return place + "hand," + index;
		}
		index = Find(card, GameModel.AlliesCount(side), delegate(int i) { return GameModel.GetAlly(side, i); });
		if (index >= 0) {
			return place + "ally," + index;
		}
		index = Find(card, GameModel.ItemsCount(side), delegate(int i) { return GameModel.GetItem(side, i); });
		if (index >= 0) {
			return place + "item," + index;
		}
		index = Find(card, GameModel.ResourcesCount(side), delegate(int i) { return GameModel.GetResource(side, i); });
		if (index >= 0) {
			return place + "resource," + index;
		}
		index = Find(card, GameModel.GraveyardCount(side), delegate(int i) { return GameModel.GetGraveyard(side, i); });
		if (index >= 0) {
			return place + "graveyard," + index;
		}
		index = Find(card, GameModel.DeckCount(side), delegate(int i) { return GameModel.GetDeck(side, i); });
		return place + (index >= 0 ? "deck," + index : "none,-1");
	}

	static int Find(ShadowEraCard card, int count, Func<int, ShadowEraCard> get)
	{
		for (int i = 0; i < count; i++) {
			if (get(i) == card) {
				return i;
			}
		}
		return -1;
	}

	#endregion
}
