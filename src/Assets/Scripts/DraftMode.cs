/*
 * Runs a deck-building screen for draft and meltdown play. On start it asks the server for the
 * game mode, turns the returned pack strings into a card pool, and then lets the player move cards
 * between that pool, shown ten entries per page, and a deck fanned out along a row. The pool is
 * kept as two parallel lists of card ids and copy counts; BuildLibrary rebuilds them sorted and
 * merged, and AddCardToDeck, RemoveCardFromDeck and ClearDeck change pool and deck before
 * redrawing both. Mouse callbacks from the card objects drive selection, dragging and the
 * ADD/REMOVE buttons drawn in OnGUI, with blockedInput marking that a card is zoomed. In meltdown
 * mode a countdown runs, and when it ends the deck is either filled at random and submitted or the
 * scene is left; in tournament draft mode GUI and mouse events go to a TournamentDraftMode object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Needs to sit on a scene object named DraftMode, because Instance looks it up by that name on
/// first use.
/// </summary>
public class DraftMode : MonoBehaviour {
	/// <summary>
	/// Library entries per page; DrawCards lays a page out as two rows of five. The same constant
	/// also serves as the value ten when splitting digits in DrawNumberOfCard and when formatting
	/// the countdown in OnGUI.
	/// </summary>
	private const int MAX_CARD_PER_PAGE = 10;
	private static DraftMode _instance;
	/// <summary>
	/// Holds the server's mode reply. Later checks use Contains("draft") or Contains("meltdown"),
	/// so any reply containing those words picks that branch; while it is empty, before Start
	/// finishes, both checks are false.
	/// </summary>
	private string _mode = string.Empty;
	public string mode {
		get { return _mode; }
		set { _mode = value; }
	}
	
	/// <summary>
	/// Card objects for the current library page; every DrawCards call destroys and rebuilds them.
	/// </summary>
	private List<GameObject> cards = new List<GameObject>();
	/// <summary>
	/// Card objects for the deck row, in the same order as deck after DrawDeck sorts it, so an
	/// index into one matches the other.
	/// </summary>
	private List<GameObject> deckCards = new List<GameObject>();
	/// <summary>
	/// The card zoomed toward the camera; the ADD/REMOVE button acts on it while blockedInput is
	/// set.
	/// </summary>
	private GameObject clickedLastCard;
	/// <summary>
	/// library and numCards are parallel: numCards[i] is how many copies of library[i] the pool
	/// holds, so any removal from one must remove the same index from the other.
	/// </summary>
	private List<int> library = new List<int>();
	private List<int> numCards = new List<int>();
	/// <summary>
	/// Card ids in the deck, one entry per copy.
	/// </summary>
	private List<int> deck = new List<int>();
	/// <summary>
	/// Where the card was when released; compared with firstPosition to tell a click from a drag.
	/// </summary>
	private Vector3 lastPosition = new Vector3(0, 0, 0);
	/// <summary>
	/// Where the card was when pressed; zoomed or rejected cards tween back here.
	/// </summary>
	private Vector3 firstPosition = new Vector3(0, 0, 0);
	
	/// <summary>
	/// Last id of each pack, taken as that pack's hero; the meltdown auto-fill picks from these
	/// when the deck is empty.
	/// </summary>
	private List<int> heroesNumber = new List<int>();
	/// <summary>
	/// Zero-based library page and the highest valid page, the latter set by MaxPage.
	/// </summary>
	private int currentPage;
	private int maxPage;
	/// <summary>
	/// Index into deckCards of the card raised in the middle of the deck row.
	/// </summary>
	private int currentDeck;
	/// <summary>
	/// Set while a card is zoomed; page buttons and most mouse handling ignore input until it is
	/// cleared.
	/// </summary>
	private bool blockedInput;
	/// <summary>
	/// Set by OnMouseUp when the card ended away from its press position, which sends the release
	/// to the drag-to-add/remove logic.
	/// </summary>
	private bool isDrugged;
	private bool initialized;
	private int guiScale = 1;
	
	public Transform dragCardTran;
	/// <summary>
	/// onPress and onPressTime let Update turn a press into a drag once the card has moved from
	/// firstPosition.
	/// </summary>
	public bool onPress;
	public float onPressTime;
	
	/// <summary>
	/// Empty object placed on the selected deck card; it carries only a transform.
	/// </summary>
	private GameObject selectEffect;
	
	/// <summary>
	/// When true, OnGUI shows the saved-deck picker in place of the normal buttons.
	/// </summary>
	private bool isShowingLoad;
	
	/// <summary>
	/// Read at indices 1 to 20 by the saved-deck picker, so it needs at least 21 entries.
	/// </summary>
	public Texture2D[] heroIcons;
	public Texture2D[] extraDeckIcons;
	public Texture2D classOn;
	
	public static string pw = string.Empty;
	
	/// <summary>
	/// On first access finds the DraftMode scene object, caches its component and runs Init; later
	/// calls return the cached component.
	/// </summary>
	public static DraftMode Instance {
		get {
			if(_instance == null) {
				GameObject obj = GameObject.Find("DraftMode");
				if(obj == null) {
					Debug.LogError("DraftMode object not found!");
				}
				_instance = obj.GetComponent<DraftMode>();
				_instance.Init();
			}
			return _instance;
		}
	}
	
	#region draft mode private var
	/// <summary>
	/// When true, cards CheckCard rejects are left out of paging and page drawing; set for every
	/// type filter other than all.
	/// </summary>
	private bool hideUnusable = false;
	
	/// <summary>
	/// One id list per pack as parsed from the server; ClearDeck rebuilds the pool from these, so
	/// they must be filled before it runs.
	/// </summary>
	private List<List<int> > packs;
	private List<string> packString;
	
	private TypeSearch type;
	private string strTypeSearch = "all";
	private bool showComboxTypeSearch = false;
	#endregion

	#region meltdown

	[HideInInspector]
	public TournamentDraftMode tournamentDraft = null;
	/// <summary>
	/// Seconds allowed for meltdown deck building, counted from startTime.
	/// </summary>
	private static int MELTDOWN_TIME_LIMIT = 300;
	private DateTime startTime;
	/// <summary>
	/// Last lobby ping; Update pings again after 30 seconds.
	/// </summary>
	private DateTime lastPingTime;
	/// <summary>
	/// True once Start has built the pool; the countdown and auto-submit run only while it is set,
	/// and it is cleared on submit so submission happens once.
	/// </summary>
	private bool started;
	#endregion	
	/// <summary>
	/// Going through Instance caches this component as the singleton; Init's flag makes the
	/// repeated call harmless.
	/// </summary>
	public void Awake() {
		DraftMode.Instance.Init();
	}

	private void Init() {
		if(initialized) {
			return;
		}
		initialized = true;
		Debug.Log("DraftMode Init()");
	}
	// Use this for initialization
	public IEnumerator Start () {
		// Start is a coroutine so server posts run in order: each DoPost leaves its reply in
		// GameManager.Instance.postMessage, which the next lines read before another post
		// overwrites it.
		startTime = System.DateTime.Now;
		lastPingTime = System.DateTime.Now;
		// Seconds until the single tournament update that Update fires in draft mode.
		checkTime = 5;
		HeaderMenu header = HeaderMenu.Instance;
		AudioManager am = AudioManager.Instance;
		am.ClearPlayList();
		am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();

		selectEffect = new GameObject("CyanStatus (disabled)");

		header.HideHeader();
		GameManager.screenManagerObject = this.gameObject;


		// With a tournament id, the mode comes from tournament.php, followed by tour info whose
		// first line is pack data and second line the player list.
		if(GameManager.tid > 0) {  // draft or meltdown of free tournament
			string data = "a=game_mode\ntour_id=" + GameManager.tid + "\n";
			yield return StartCoroutine(GameManager.Instance.DoPost("tournament.php", data));
			mode = GameManager.Instance.postMessage;
			Debug.Log("mode = " + mode);
			if(mode.Contains("draft")) {
				Debug.Log("draft__ starting");
				yield return StartCoroutine(GetTourInfo());
				// For a draft both lines go to TournamentDraftMode, which then runs the rest of
				// the screen through the forwarding in OnGUI, Update and the mouse handlers.
				string[] tourInfo = GameManager.Instance.postMessage.Split(new char[] {'\n'});
				string randomPacks = tourInfo[0];
				
				DraftMode.Instance.tournamentDraft = new TournamentDraftMode(DraftMode.Instance.gameObject, randomPacks,tourInfo[1]);
			} else if(mode.Contains("meltdown")) {
				
				yield return StartCoroutine(GetTourInfo());
				string[] tourInfo = GameManager.Instance.postMessage.Split(new char[] {'\n'});
				Debug.LogError(tourInfo[0]);
				string[] resultString = tourInfo[0].Split(new string[]{"&&&"},System.StringSplitOptions.None);
				Debug.LogError(resultString[0]);
				string[] userString = tourInfo[1].Split(new char[] {'#'});
				Debug.LogError(userString[0]);
				packs = new List<List<int>>();
				packString = new  List<string>();
				heroesNumber = new List<int>();
				for(int i = 0; i < resultString.Length; i++) {
					string[] userInfo = userString[i].Split(new char[] {':'});
					if(userInfo[0] == GameManager.Instance.playerId) {
						// This player's entry is "#"-split packs of comma-split ids; every id
						// joins the pool and the last id of each pack is recorded as its hero.
						string[] packsRange = resultString[i].Split(new char[] {'#'});
						for(int j = 0; j < packsRange.Length; j++) {
							packString.Add(packsRange[j]);
							string[] randomCards = packsRange[j].Split(new char[] {','});
							List<int> pack = new List<int>();
							for(int k = 0; k < randomCards.Length; k++) {
								int cardNumber = int.Parse(randomCards[k]);
								pack.Add(cardNumber);
								library.Add(cardNumber);
							}
							packs.Add(pack);
							heroesNumber.Add(pack[pack.Count - 1]);
						}
						break;
					}
				}
				// Clearing the deck before building the pool means CheckCard sees an empty deck,
				// so at first only heroes are usable.
				yield return StartCoroutine(this.SetDeck(string.Empty));
				BuildLibrary(library);
				
				// Waits one frame before drawing the deck.
				yield return 0;
				DrawDeck(false);
			}
		} else {  // meltdown mode
			yield return StartCoroutine(GetGameMode());
			mode = GameManager.Instance.postMessage;
			Debug.LogError("get mode when tid < 0");
			// Any meltdown variant is normalised to plain "meltdown".
			if(mode.StartsWith("meltdown")) {
				mode = "meltdown";
			}
			yield return StartCoroutine(GetRandom4Packs());
			
			// Reply is "#"-split packs of comma-split ids; int.Parse throws on any non-numeric
			// piece, which would end this coroutine.
			string[] decksString = GameManager.Instance.postMessage.Split(new char[] {'#'});
			
			packs = new List<List<int>>();
			packString = new List<string>();
			heroesNumber = new List<int>();
			library.Clear();
			for(int i = 0; i < decksString.Length; i++) {
				packString.Add(decksString[i]);
				string[] deckCards = decksString[i].Split(new char[] {','});
				List<int> deck = new List<int>();
				for(int j = 0; j < deckCards.Length; j++) {
					int cardNumber = int.Parse(deckCards[j]);
					deck.Add(cardNumber);
					library.Add(cardNumber);
				}
				packs.Add(deck);
				heroesNumber.Add(deck[deck.Count - 1]);
			}
			yield return StartCoroutine(this.SetDeck(string.Empty));
			BuildLibrary(library);
			
			yield return 0;
			
			DrawDeck(false);
		}
		// startTime is set again here so the countdown begins after loading rather than when Start
		// began.
		started = true;
		startTime = System.DateTime.Now;
	}
	
	/// <summary>
	/// Leaves the server reply in GameManager.Instance.postMessage for the caller.
	/// </summary>
	public IEnumerator GetGameMode() {
		string formData = "a=game_mode\ngame_id=" + GameManager.mid + "\n";
		yield return StartCoroutine(GameManager.Instance.DoPost("lobby.php", formData));
	}
	/// <summary>
	/// Callers split postMessage on newlines after this returns.
	/// </summary>
	public IEnumerator GetTourInfo() {
		string formData = string.Empty;
		formData += "a=get_tour_info\ntour_id=" + GameManager.tid;
		yield return StartCoroutine(GameManager.Instance.DoPost("tournament.php", formData));
		string serverResult = GameManager.Instance.postMessage;
		Debug.Log("Tour packs: " + serverResult);
	}

	/// <summary>
	/// Sends the three pack settings joined back to back as one form field; the empty strings add
	/// nothing between them.
	/// </summary>
	public IEnumerator GetRandom4Packs() {
		string formData = string.Empty;
		formData += "random4packs=" 
			+ GameManager.sfPacks 
				+ string.Empty
				+ GameManager.dpPacks 
				+ string.Empty
				+ GameManager.cotcPacks
				+ "\n";
		yield return StartCoroutine(GameManager.Instance.DoPost("iap.php", formData));
		string serverResult = GameManager.Instance.postMessage;
		Debug.Log(serverResult);
	}
	
	/// <summary>
	/// Parses a comma-separated id list into deck and redraws it; null or empty clears the deck.
	/// Each call replaces selectEffect with a new object.
	/// </summary>
	public IEnumerator SetDeck(string deckString) {
		selectEffect = new GameObject("CyanStatus (disabled)");
		if(string.IsNullOrEmpty(deckString)) {
			deck.Clear();
			DrawDeck(false);
		} else {
			string[] deckCards = deckString.Split(new char[] {','});
			deck = new List<int>();
			for(int i = 0; i < deckCards.Length; i++) {
				int cardNumber = int.Parse(deckCards[i]);
				deck.Add(cardNumber);
			}
			yield return 0;
			DrawDeck(false);
		}
	}
	
	/// <summary>
	/// Empties the deck and rebuilds the pool from the player's whole library rather than from the
	/// packs.
	/// </summary>
	public void ResetLibrary() {
		deck.Clear();
		this.BuildLibrary(GameManager.GetPlayerLibrary());
	}

	/// <summary>
	/// Counts the library entries that would be shown (only CheckCard-accepted ones when filtering)
	/// and sets the last zero-based page. Example: 25 entries give 25/10 = 2, pages 0 to 2; 20 give
	/// 20/10 - 1 = 1; 0 give -1, clamped to 0.
	/// </summary>
	public void MaxPage() {
		int allCards = 0;
		for(int i = 0; i < library.Count; i++) {
			if(hideUnusable) {
				if(CheckCard(library[i])) {
					allCards++;
				}
			} else {
				allCards++;
			}
		}
		maxPage = (allCards % MAX_CARD_PER_PAGE == 0) ? (allCards / MAX_CARD_PER_PAGE - 1) : (allCards / MAX_CARD_PER_PAGE);
		if(maxPage < 0) {
			maxPage = 0;
		}
	}

	/// <summary>
	/// Sorts the given ids by insertion, merges duplicates into library and numCards, appends
	/// entries of 510000 or more from the player library, then shows page 0.
	/// </summary>
	public void BuildLibrary(List<int> cards) {
		List<int> tmp = new List<int>();
		for(int i = 0; i < cards.Count; i++) {
			bool inserted = false;
			var cardNumberA = ShadowEraCard.GetCardInfo(cards[i]);
			
			// Calculate "Value" of the card A to sort and arrange
			int valueA = (int)cardNumberA.cardNumber * 10;
			// Foil copies get one less, so they sort just before the normal copy of the same
			// number.
			if(cardNumberA.cardFlag == CardFlag.Foil) {
				valueA--;
			}
			// Prophecies cards are pushed 10000 higher, after base-set cards.
			if(cardNumberA.cardSet == CardSet.Prophecies) {
				valueA += 10000;
			}
			// Prophecies numbers 201 and up instead take (n-200)*10+2, placing them among low base
			// numbers. Example: 205 gives 52 (foil 51), just after base card 5 at 50.
			if(cardNumberA.cardSet == CardSet.Prophecies && cardNumberA.cardNumber >= 201) {
				valueA = ((int)cardNumberA.cardNumber - 200) * 10 + 2;
				if(cardNumberA.cardFlag == CardFlag.Foil) {
					valueA--;
				}
			}
			// Inserts before the first entry with a strictly higher value, so equal values keep
			// their input order.
			for(int j = 0; j < tmp.Count; j++) {
				var cardNumberB = ShadowEraCard.GetCardInfo(tmp[j]);
				
				// Calculate "Value" of the card B to sort and arrange
				int valueB = (int)cardNumberB.cardNumber * 10;
				if(cardNumberB.cardFlag == CardFlag.Foil) {
					valueB--;
				}
				if(cardNumberB.cardSet == CardSet.Prophecies) {
					valueB += 10000;
				}
				if(cardNumberB.cardSet == CardSet.Prophecies && cardNumberB.cardNumber >= 201) {
					valueB = ((int)cardNumberB.cardNumber - 200) * 10 + 2;
					if(cardNumberB.cardFlag == CardFlag.Foil) {
						valueB--;
					}
				}
				if(valueB > valueA) {
					tmp.Insert(j, cards[i]);
					inserted = true;
					break;
				}
			}
			if(!inserted) {
				tmp.Add(cards[i]);
			}
		}
		this.library.Clear();
		this.numCards.Clear();
		// Takes the first id, records how many times it occurs and removes all its copies, so
		// library ends up unique and sorted. Ids of 510000 or more are dropped here rather than
		// counted.
		while(tmp.Count > 0) {
			int cardNumber = tmp[0];
			if(cardNumber < 510000) {
				this.library.Add(cardNumber);
				this.numCards.Add(tmp.FindAll(delegate(int obj) { return obj == cardNumber; }).Count);
			}
			tmp.RemoveAll(delegate(int obj) { return obj == cardNumber; });
		}
		
		// Ids of 510000 or more come from the player library instead, one entry each with count 1,
		// whatever list was passed in.
		List<int> playerLib = GameManager.GetPlayerLibrary();
		for(int i = 0; i < playerLib.Count; i++) {
			if(playerLib[i] >= 510000) {
				this.library.Add(playerLib[i]);
				this.numCards.Add(1);
			}
		}
		// Rebuilding always returns to page 0, so callers lose the page they were on.
		this.MaxPage();
		currentPage = 0;
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Destroys the previous page and lays out up to ten library entries in two rows of five; an
	/// entry with more than one copy is shown as two offset cards with the count on the front one.
	/// </summary>
	private void DrawCards(int indexPage) {
		for(int i = 0; i < cards.Count; i++) {
			Destroy(cards[i]);
		}
		cards.Clear();
		
		// Finds the library index where the page starts. With filtering it walks forward until
		// indexPage*10 accepted entries are passed, so rejected entries between them are skipped
		// too.
		int count = indexPage*MAX_CARD_PER_PAGE;
		int realCount = count;
		if (hideUnusable) {
			realCount = 0;
			int mycount = 0;
			while (mycount < count) {
				if(this.CheckCard(library[realCount])) {
					mycount++;
				}
				realCount++;	
			}
		} 
		for(int z = 1; z <= 2; z++) {
			for(int i = 0; i <= 4; i++) {
				// Scans to the next entry to show (unfiltered, simply the next one); after placing
				// it, realCount moves past it and the break ends the slot, so each slot takes one
				// entry.
				for(; realCount < library.Count; realCount++) {
					bool card = false;
					if(CheckCard(library[realCount])) {
						card = true;
					}
					// Without filtering, rejected cards are still shown but get a dark purple tint
					// below.
					if(card || !hideUnusable) {
						int numCard = 1;
						if(numCards[realCount] > 1) {
							numCard = 2;
						}
						for(int courseCard = 0; courseCard < numCard; courseCard++) {
							GameObject tmpCard;
							tmpCard = (GameObject)Instantiate(Resources.Load("BasicCard"));
							tmpCard.AddComponent<UIDragCard>();
							tmpCard.GetComponent<UIDragCard>().target = tmpCard.transform;
							BasicCard tmpBasicCard = tmpCard.GetComponent<BasicCard>();
							
							// Columns step 40 in x and rows 50 in z (z of 10 and 60); the second
							// copy is nudged -2 in x and z and -1 in y.
							tmpCard.gameObject.transform.position = new Vector3(80 - i*40 - courseCard*2, 1 - courseCard*1, -40 + z*50 - courseCard*2);
							
							if(!card) {
								//set color to dark purple
								Transform child = tmpCard.gameObject.transform.Find("Card Front");
								if(child) {
									child.renderer.material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
								}
								child = tmpCard.gameObject.transform.Find("attack");
								if(child) {
									child.renderer.material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
								}
								child = tmpCard.gameObject.transform.Find("health");
								if(child) {
									child.renderer.material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
								}
							}
							tmpBasicCard = tmpCard.GetComponent<BasicCard>();
							tmpBasicCard.SetCard(library[realCount]);
							tmpBasicCard.SetManager(this.gameObject);
							//draw numbers
							cards.Add(tmpCard);
							// The count is drawn only on the front card of a pair; a single copy
							// gets no number.
							if(courseCard == 0 && numCard > 1) {
								DrawNumberOfCard(tmpCard, numCards[realCount]);
							}
						}
						realCount++;
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Shows number as HealNumber digit objects parented to the card, capped at 999; zero shows
	/// nothing. Example: 107 gives 1 at x-6, then a 0 at x-10 because a hundreds digit forces the
	/// tens, and 7 at x-14; 42 gives 4 and 2.
	/// </summary>
	public static void DrawNumberOfCard(GameObject card, int number) {
		if(number == 0) {
			return;
		}
		if(number > 999) {
			number = 999;
		}
		Vector3 newPos = card.transform.position;
		GameObject tmpCard;
		bool isHundred = false;
		if(number >= 100) {
			isHundred = true;
			int tmpNum = number / 100;
			number -= tmpNum * 100;
			newPos = card.transform.position;
			newPos.x -= 6;
			newPos.y += 1;
			newPos.z -= 21;
			tmpCard = (GameObject)Instantiate(Resources.Load("HealNumber"), newPos, card.transform.rotation);
			tmpCard.transform.parent = card.transform;
			tmpCard.transform.localScale = new Vector3(0.5f, 1, 0.5f);
			ShadowEraCard.SetNumber(tmpCard, tmpNum);
		}
		if(number >= MAX_CARD_PER_PAGE || isHundred) {
			int tmpNum = number / MAX_CARD_PER_PAGE;
			number -= tmpNum * MAX_CARD_PER_PAGE;
			newPos = card.transform.position;
			newPos.x -= 10;
			newPos.y += 1;
			newPos.z -= 21;
			tmpCard = (GameObject)Instantiate(Resources.Load("HealNumber"), newPos, card.transform.rotation);
			tmpCard.transform.parent = card.transform;
			tmpCard.transform.localScale = new Vector3(0.5f, 1, 0.5f);
			ShadowEraCard.SetNumber(tmpCard, tmpNum);
		}
		newPos = card.transform.position;
		int tmpNum1 = number % MAX_CARD_PER_PAGE;
		newPos.x -= 14;
		newPos.y += 1;
		newPos.z -= 21;
		tmpCard = (GameObject)Instantiate(Resources.Load("HealNumber"), newPos, card.transform.rotation);
		tmpCard.transform.parent = card.transform;
		tmpCard.transform.localScale = new Vector3(0.5f, 1, 0.5f);
		ShadowEraCard.SetNumber(tmpCard, tmpNum1);
	}
	
	/// <summary>
	/// Rebuilds the deck row: sorts deck by the same value rule as BuildLibrary, replaces it with
	/// the sorted copy, creates one non-draggable card per entry and lets ScrollDeck place them.
	/// isDefault moves the selection to the middle card.
	/// </summary>
	private void DrawDeck(bool isDefault) {
		for(int i = 0; i < deckCards.Count; i++) {
			Destroy(deckCards[i]);
		}
		deckCards.Clear();
		// An empty deck leaves the row empty and the marker where it was.
		if (deck.Count <= 0) {
			return;
		}
		Vector3 tmpPos = new Vector3(0, 1, -58);
		Vector3 tmpFirstPos = new Vector3(0, 1, -58);
		float tmpX = 1;
		float tmpZ = 1;
		
		int middle = deck.Count / 2;
		
		if (isDefault) {
			this.currentDeck = middle;
		}
		
		float f = 6f;
		if ( (deck.Count / 2) * f > 90) {
			f = 90f / (deck.Count / 2f);
		}
		List<int> tmp = new List<int>();
		for(int i = 0; i < deck.Count; i++) {
			bool inserted = false;
			var cardNumberA = ShadowEraCard.GetCardInfo(deck[i]);
			
			// Calculate "Value" of the card A to sort and arrange
			int valueA = (int)cardNumberA.cardNumber * 10;
			if(cardNumberA.cardFlag == CardFlag.Foil) {
				valueA--;
			}
			if(cardNumberA.cardSet == CardSet.Prophecies) {
				valueA += 10000;
			}
			// Sleeves-set cards get 510000 added so they sort after every other card.
			if(cardNumberA.cardSet == CardSet.Sleeves) {
				valueA += 510000;
			}
			if(cardNumberA.cardSet == CardSet.Prophecies && cardNumberA.cardNumber >= 201) {
				valueA = ((int)cardNumberA.cardNumber - 200) * 10 + 2;
				if(cardNumberA.cardFlag == CardFlag.Foil) {
					valueA--;
				}
			}
			for(int j = 0; j < tmp.Count; j++) {
				var cardNumberB = ShadowEraCard.GetCardInfo(tmp[j]);
				
				// Calculate "Value" of the card B to sort and arrange
				int valueB = (int)cardNumberB.cardNumber * 10;
				if(cardNumberB.cardFlag == CardFlag.Foil) {
					valueB--;
				}
				if(cardNumberB.cardSet == CardSet.Prophecies) {
					valueB += 10000;
				}
				if(cardNumberB.cardSet == CardSet.Sleeves) {
					valueB += 510000;
				}
				if(cardNumberB.cardSet == CardSet.Prophecies && cardNumberB.cardNumber >= 201) {
					valueB = ((int)cardNumberB.cardNumber - 200) * 10 + 2;
					if(cardNumberB.cardFlag == CardFlag.Foil) {
						valueB--;
					}
				}
				if(valueB > valueA) {
					tmp.Insert(j, deck[i]);
					inserted = true;
					break;
				}
			}
			if(!inserted) {
				tmp.Add(deck[i]);
			}
		}
		// Deck order now matches deckCards order, which later index lookups depend on.
		deck = new List<int>(tmp);
		
		for(int i = 0; i < deck.Count; i++) {
			GameObject tmpCard = (GameObject)Instantiate(Resources.Load("BasicCard"));
			BasicCard tmpBasicCard = tmpCard.GetComponent<BasicCard>();
			
			tmpCard.AddComponent<UIDragCard>();
			tmpCard.GetComponent<UIDragCard>().target = tmpCard.transform;
			// Disabled here; ScrollDeck enables dragging on the selected card only.
			tmpCard.GetComponent<UIDragCard>().enabled = false;
			tmpBasicCard.SetCard(deck[i]);
			tmpBasicCard.SetManager(this.gameObject);
			deckCards.Add(tmpCard);
		}
		
		if(deck.Count == 0) {
			GameObject tmpCard = (GameObject)Instantiate(Resources.Load("BasicCard"));
			BasicCard tmpBasicCard = tmpCard.GetComponent<BasicCard>();
			
			tmpX = tmpZ = 1.2f;
			tmpPos = tmpFirstPos;
			
			tmpCard.gameObject.transform.localScale = new Vector3(tmpX, 1, tmpZ);
			tmpCard.gameObject.transform.position = tmpPos;
			tmpBasicCard.SetCard(0);
		} else {
			ScrollDeck();
		}
		
		DrawSelectEffect();
	}
	
	/// <summary>
	/// Places deck cards around currentDeck: x spreads from the middle by f per index, scale and
	/// height peak at the selected card (1.2 and y 3) and fall toward 1 and y 1 at the ends, and
	/// the selected card and its neighbours are lifted a little more. Only the selected card can be
	/// dragged.
	/// </summary>
	private void ScrollDeck() {
		Vector3 tmpPos = new Vector3(0, 1, -58);
		Vector3 tmpFirstPos = new Vector3(0, 1, -58);
		float tmpX = 1;
		float tmpZ = 1;
		
		int middle = deckCards.Count / 2;
		// Spacing is 6 until half the count times 6 passes 90, then shrinks so half the row spans
		// 90. Example: 40 cards give 20*6 = 120, so f = 90/20 = 4.5.
		float f = 6f;
		if ( (deckCards.Count / 2) * f > 90) {
			f = 90f / (deckCards.Count / 2f);
		}
		for(int i = 0; i < deckCards.Count; i++) {
			if(i < currentDeck) {
				tmpX = tmpZ = 1 + 0.2f*(i/(float)currentDeck);
				tmpPos = new Vector3(tmpFirstPos.x + (middle - i) * f, 3 - (currentDeck - i) * 2 / (float) currentDeck, tmpFirstPos.z);
			} else if(i >= currentDeck) {
				tmpX = tmpZ = 1.2f - 0.2f*((i - (float)currentDeck)/((float)deckCards.Count - currentDeck));
				tmpPos = new Vector3(tmpFirstPos.x + (middle - i) * f, 3 - (2 * (i - (float)currentDeck))/((float)deckCards.Count - currentDeck), tmpFirstPos.z);
			}
			
			if(i == currentDeck - 1) {
				tmpPos.y += 0.25f;
			}
			if(i == currentDeck) {
				tmpPos.y += 0.5f;
			}
			if(i == currentDeck + 1) {
				tmpPos.y += 0.25f;
			}
			
			deckCards[i].transform.localScale = new Vector3(tmpX, 1, tmpZ);
			deckCards[i].gameObject.transform.position = tmpPos;
			deckCards[i].GetComponent<UIDragCard>().enabled = false;
		}
		// currentDeck must be a valid index into deckCards here.
		deckCards[currentDeck].GetComponent<UIDragCard>().enabled = true;
		DrawSelectEffect();
	}
	/// <summary>
	/// Puts the marker just above the selected deck card, or far off at (300,300,300) when the
	/// selection is out of range.
	/// </summary>
	private void DrawSelectEffect() {
		selectEffect.transform.localScale = new Vector3(1.2f, 1, 1.2f);
		Vector3 pos;
		if(deckCards.Count > currentDeck) {
			pos = deckCards[currentDeck].transform.position;
		} else {
			pos = new Vector3(300, 300, 300);
		}
		pos.y += 0.01f;
		selectEffect.transform.position = pos;
	}
	/// <summary>
	/// Draws side arrows: the upper strips move the deck selection, the lower strips change the
	/// library page. Nothing is drawn while a card is zoomed or a header message is open.
	/// </summary>
	private void DrawButtons() {
		if(blockedInput) {
			return;
		}
		if(HeaderMenu.IsShowingMessage()) {
			return;
		}
		int guiScale = GameManager.GetGUIScale();
		Rect rectLeft = new Rect(0, Screen.height/2-50*guiScale, 25*guiScale, 360*guiScale);
		Rect rectRight = new Rect(Screen.width - 25*guiScale, Screen.height/2-50*guiScale, 25*guiScale, 360*guiScale);
		// For these two widths the page strips end 320*guiScale from the top; any strip reaching
		// past the screen bottom is cut to fit.
		if(Screen.width == 480 || Screen.width == 960) {
			rectLeft.height = 320*guiScale - (Screen.height/2-50*guiScale);
			rectRight.height = rectLeft.height;
		}
		if(rectLeft.y + rectLeft.height > Screen.height) {
			rectLeft.height = Screen.height - rectLeft.y;
			rectRight.height = Screen.height - rectRight.y;
		}
		Rect rectLeftDeck = new Rect(0, 0, 25*guiScale, Screen.height/2-50*guiScale);
		Rect rectRightDeck = new Rect(Screen.width - 25*guiScale, 0, 25*guiScale, Screen.height/2-50*guiScale);
		if(currentDeck > 0 && deckCards.Count > 0) {
			if(GUI.Button(rectLeftDeck, "<", "button_box_arial")) {
				currentDeck--;
				ScrollDeck();
			}
		}
		if(currentDeck < deckCards.Count - 1) {
			if(GUI.Button(rectRightDeck, ">", "button_box_arial")) {
				currentDeck++;
				ScrollDeck();
			}
		}
		
		if(currentPage > 0) {
			if(GUI.Button(rectLeft, "<", "button_box_arial")) {
				if(!blockedInput) {
					currentPage--;
					DrawCards(currentPage);
				}
			}
		}
		if(currentPage < maxPage) {
			if(GUI.Button(rectRight, ">", "button_box_arial")) {
				if(!blockedInput) {
					currentPage++;
					DrawCards(currentPage);
				}
			}
		}
		
	}
	/// <summary>
	/// While a card is zoomed and has stopped moving, offers REMOVE for deck cards or ADD for pool
	/// cards CheckCard accepts; both send the card back, unblock input and change the deck.
	/// Otherwise shows the hero prompt on an empty deck, or OK, CLEAR, LEAVE and the card count.
	/// </summary>
	private void DrawDeckButtons() {
		if(HeaderMenu.IsShowingMessage()) {
			return;
		}
		int guiScale = GameManager.GetGUIScale();
		if(blockedInput) {
			// The button shows only once the zoom tween has finished and the card has left its
			// start position.
			if(clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition) {
				int cardNumber = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
				if(deckCards.Contains(clickedLastCard)) {
					if(GUI.Button(new Rect((Screen.width - 160*guiScale)/2, Screen.height - 50*guiScale, 160*guiScale, 46*guiScale), "REMOVE")) {
						clickedLastCard.transform.parent = null;
						sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
						if(deckCards.Contains(clickedLastCard)) {
							sTween.scaleTo(clickedLastCard, .5f, 0, 1.2f, 1.2f, 1.2f);
							selectEffect.transform.parent = null;
							sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
							sTween.scaleTo(selectEffect, .5f, 0, 1.2f, 1.2f, 1.2f);
						}
						blockedInput = false;
						RemoveCardFromDeck(cardNumber);
					}
				} else {
					if(CheckCard(cardNumber)) {
						if(GUI.Button(new Rect((Screen.width - 160*guiScale)/2, Screen.height - 50*guiScale, 160*guiScale, 46*guiScale), "ADD")) {
							clickedLastCard.transform.parent = null;
							sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
							if(deckCards.Contains(clickedLastCard)) {
								sTween.scaleTo(clickedLastCard, .5f, 0, 1.2f, 1.2f, 1.2f);
								selectEffect.transform.parent = null;
								sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
								sTween.scaleTo(selectEffect, .5f, 0, 1.2f, 1.2f, 1.2f);
							}
							blockedInput = false;
							AddCardToDeck(cardNumber);
						}
					}
				}
			}
		}
		if(!blockedInput && !isDrugged && !sTween.IsMoving(clickedLastCard)) {
			int pos = (Screen.width - 180*guiScale)/2;
			int ypos = 230;
			// Scales 230 by screen height over 620 so the row keeps its relative height.
			float os = Screen.height/620f;
			ypos = (int)(ypos * os);
			if(deck.Count == 0) {
				GUILayout.BeginArea(new Rect(0, ypos, Screen.width, 50*guiScale));
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("FIRST, CHOOSE 1 OF THESE FOLLOWING HEROES");
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.EndArea();
			} else {
				if(GUI.Button(new Rect(pos, ypos, 55*guiScale, 25*guiScale), "OK", "button_box")) {
					if(!blockedInput) {
						// GetDeckCount leaves out ids of 510000 or more when checking the 30-card
						// minimum; started is cleared so the meltdown countdown stops before
						// submitting.
						if(GetDeckCount() >= 30) {
							started = false;
							Debug.LogError("click");
							StartCoroutine(StartJoinGame());
						} else {
							// The message box calls OnOK, which clears blockedInput.
							HeaderMenu.ShowMessageOK("You must have at least 30 cards in your deck.", OnOK);
						}
					}
				}
				if(!GameManager.isOffline) {
					if(GUI.Button(new Rect(pos + 60*guiScale, ypos, 55*guiScale, 25*guiScale), "CLEAR", "button_box")) {
						if(!blockedInput) {
							ClearDeck();
						}
					}
				}
				// LEAVE exists only outside a tournament: with no game id it loads the Lobby
				// scene, otherwise it leaves the lobby game.
				if(GameManager.tourNow.id == 0) {
					if(!GameManager.isOffline) {
						if(GUI.Button(new Rect(pos + 120*guiScale, ypos, 55*guiScale, 25*guiScale), "LEAVE", "button_box")) {
							if(!blockedInput) {
							    if(GameManager.mid== 0)
							    {
									GameManager.LoadScene("Lobby");
							    }
							    else
							    {
									GameManager.LobbyLeaveGame();
							    }
							}
						}
					}
				}
				string numItemTotalInLibraryString = GetDeckCount().ToString() + " card";
				if(deck.Count > 1) {
					numItemTotalInLibraryString += "s";
				}
				GUI.Label(new Rect(Screen.width - 80*guiScale - 20, ypos + 3*guiScale, 80*guiScale, 23*guiScale), numItemTotalInLibraryString);
				
			}
		}
	}
	
	/// <summary>
	/// Draws a type-filter drop-down once a hero is in the deck; picking an entry sets type and its
	/// label, closes the list and redraws.
	/// </summary>
	public void DrawSearchCardType(int guiScale) {
		if(deck.Count <= 0) {
			return;
		}
		int ypos = 230;
		float os = Screen.height/620f;
		ypos = (int)(ypos * os);
		if(GUI.Button(new Rect(30*guiScale, ypos + 20*guiScale, 55*guiScale, 25*guiScale), strTypeSearch, "button_box")) {
			showComboxTypeSearch = !showComboxTypeSearch;
		}
		if(showComboxTypeSearch) {
			if(GUI.Button(new Rect(30*guiScale + 20*guiScale, ypos + 40*guiScale, 55*guiScale, 25*guiScale), "all", "button_box")) {
				type = TypeSearch.all;
				strTypeSearch = "all";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
			if(GUI.Button(new Rect(30*guiScale + 20*guiScale, ypos + 60*guiScale, 55*guiScale, 25*guiScale), "allies", "button_box")) {
				type = TypeSearch.allies;
				strTypeSearch = "allies";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
			if(GUI.Button(new Rect(30*guiScale + 20*guiScale, ypos + 80*guiScale, 55*guiScale, 25*guiScale), "abilities", "button_box")) {
				type = TypeSearch.abilities;
				strTypeSearch = "abilities";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
			if(GUI.Button(new Rect(30*guiScale + 20*guiScale, ypos + 100*guiScale, 55*guiScale, 25*guiScale), "armor", "button_box")) {
				type = TypeSearch.armors;
				strTypeSearch = "armor";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
			if(GUI.Button(new Rect(30*guiScale + 20*guiScale, ypos + 120*guiScale, 55*guiScale, 25*guiScale), "weapons", "button_box")) {
				type = TypeSearch.weapons;
				strTypeSearch = "weapons";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
			if(GUI.Button(new Rect(30*guiScale + 20*guiScale, ypos + 140*guiScale, 55*guiScale, 25*guiScale), "sleeves", "button_box")) {
				type = TypeSearch.sleeves;
				strTypeSearch = "sleeves";
				ReDrawCards();
				showComboxTypeSearch = false;
			}
		}
	}
	
	/// <summary>
	/// Any filter other than all hides unusable cards; the deck selection is recentred, and the
	/// page count is redone before drawing page 0 because both depend on hideUnusable.
	/// </summary>
	private void ReDrawCards() {
		if(type == TypeSearch.all) {
			this.hideUnusable = false;
		} else {
			this.hideUnusable = true;
		}
		DrawDeck(true);
		currentPage = 0;
		MaxPage();
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Moves one copy of cardNumber from pool to deck, then redraws both and selects it. With more
	/// than one copy the count drops; with the last copy the entry leaves the pool and the page is
	/// clamped. Ids of 510000 or more replace any such id in the deck and stay in the pool.
	/// cardNumber must be in library, as IndexOf's -1 would throw.
	/// </summary>
	public void AddCardToDeck(int cardNumber) {
		if(numCards[library.IndexOf(cardNumber)] > 1) {
			deck.Add(cardNumber);
			numCards[library.IndexOf(cardNumber)]--;
			CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumber);
			// A hero changes what CheckCard accepts, so the page count is redone.
			if(cardInfo.cardType == CardType.Hero) {
				MaxPage();
			}
		} else {
			if(cardNumber >= 510000) {
				for(int i = 0; i < this.deck.Count; i++) {
					if(this.deck[i] >= 510000) {
						deck.RemoveAt(i);
						i--;
					}
				}
				deck.Add(cardNumber);
			} else {
				deck.Add(cardNumber);
				int index = library.IndexOf(cardNumber);
				this.numCards.RemoveAt(index);
				this.library.RemoveAt(index);
				this.MaxPage();
				if(currentPage > maxPage) {
					currentPage = maxPage;
				}
			}
		}
		DrawDeck(true);
		DrawCards(currentPage);
		// After DrawDeck's sort, the card's first index in deck is also its place in deckCards.
		currentDeck = deck.IndexOf(cardNumber);
		ScrollDeck();
	}
	/// <summary>
	/// Removing the hero clears the whole deck. Otherwise ids of 510000 or more just leave the
	/// deck; other cards go back by expanding the pool into one id per copy, adding this id and
	/// rebuilding through BuildLibrary, which returns to page 0.
	/// </summary>
	public void RemoveCardFromDeck(int cardNumber) {
		CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumber);
		if(cardInfo.cardType == CardType.Hero) {
			ClearDeck();
		} else {
			if(cardNumber >= 510000) {
				deck.Remove(cardNumber);
			} else {
				List<int> cards = new List<int>();
				for(int i = 0; i < this.library.Count; i++) {
					for(int j = 0; j < this.numCards[i]; j++) {
						cards.Add(this.library[i]);
					}
				}
				cards.Add(cardNumber);
				this.BuildLibrary(cards);
				deck.Remove(cardNumber);
			}
		}
		DrawDeck(true);
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Resets the filter, empties the deck and rebuilds the pool from the original packs, so every
	/// card drawn from them returns.
	/// </summary>
	public void ClearDeck() {
		this.hideUnusable = false;
		this.type = TypeSearch.all;
		deck.Clear();
		DrawDeck(true);
		library.Clear();
		for(int i = 0; i < this.packs.Count; i++) {
			library.AddRange(this.packs[i]);
		}
		this.BuildLibrary(library);
	}
	
	/// <summary>
	/// Joins the deck ids with commas and submits them. In a tournament meltdown it first makes
	/// sure there is a hero and fills to 30 cards at random; outside a tournament, meltdown creates
	/// a lobby game when there is no game id, or sends the deck when that game still exists.
	/// </summary>
	private IEnumerator StartJoinGame() {
		string deckString = string.Empty;
		if(deck.Count > 0) {
			deckString = string.Empty + deck[0];
		}
		for(int i = 1; i < deck.Count; i++) {
			deckString += "," + deck[i];
		}
		
		Debug.LogError("StartJoinGame");
	    if(GameManager.tid > 0) {
	           Debug.Log(GameManager.tid);
	        	Debug.Log(mode);
	        	if(mode.Contains("meltdown")) {
	            Debug.Log("StartJoinGame meltdown");
	            	if(deck.Count == 0) {
	            		// With no hero chosen one is picked at random; every pack hero then leaves
	            		// the pool so the fill below cannot take another.
	            		int heroIndex = UnityEngine.Random.Range(0, heroesNumber.Count);
	            		deck.Add(heroesNumber[heroIndex]);
	            		deckString = string.Empty + heroesNumber[heroIndex];
	            		for(int i = 0; i < heroesNumber.Count; i++) {
	            			int heroLibIndex = library.IndexOf(heroesNumber[i]);
	            			if(heroLibIndex >= 0) {
	            				numCards.RemoveAt(heroLibIndex);
	            				library.RemoveAt(heroLibIndex);
	            			}
	            		}
	            	}
	            	type = TypeSearch.all;
	            	// A card CheckCard rejects is skipped while any pool card passes CheckCard; if
	            	// none passes, the card is added anyway. Each id joins deckString before
	            	// AddCardToDeck moves it.
	            	while(deck.Count < 30) {
	            		int randomIndex = UnityEngine.Random.Range(0, library.Count);
	            		if(!CheckCard(library[randomIndex]) && library.Exists(CheckCard)) {
	            			continue;
	            		}
	            		deckString += "," + library[randomIndex];
	            		AddCardToDeck(library[randomIndex]);
	            	}
	            	yield return StartCoroutine(GetTourInfo());
	            	string[] tourInfo = GameManager.Instance.postMessage.Split(new char[] {'\n'});
	            	string[] playerInfo = tourInfo[1].Split(new char[] {'#'});
	            	// This player's index in the tour player list, 0 if not found.
	            	int ownIndex = 0;
	            	for(int i = 0; i < playerInfo.Length; i++) {
	            		string[] player = playerInfo[i].Split(new char[] {':'});
	            		if(player[0] == GameManager.Instance.playerId) {
	            			ownIndex = i;
	            			break;
	            		}
	            	}
	            	GameManager.ChooseTourDeck(GameManager.tid, ownIndex, deckString);
	        	}
	    } else {
	    	if(mode.Contains("meltdown")) {
	    		if(GameManager.mid == 0) {
	     			GameManager.LobbyCreateMeltdownGame(deckString);
	    		} else {
					yield return StartCoroutine(GameManager.Instance.CheckExistGame(GameManager.mid));
					// The deck is sent only when nextSceneName is not Lobby after the existence
					// check.
					if(GameManager.nextSceneName != "Lobby") {
			     		GameManager.LobbySendDraftDeck(GameManager.mid, deckString);
					}
	    		}
	    	}
	     }
	}

	/// <summary>
	/// Polls every 0.01 seconds until saved decks exist, then opens the picker.
	/// </summary>
	private IEnumerator _Loadding()
	{
		while(GameManager.savedDecks.Count <= 0)
		{
			yield return new WaitForSeconds(0.01f);
		}
		isShowingLoad = true;
	}
	
	/// <summary>
	/// Reloads decks and re-enables input after a delete confirmation.
	/// </summary>
	public void OnDeleteOK() {
		GameManager.LoadDeck();
		this.blockedInput = false;
	}
	
	/// <summary>
	/// Callback for message boxes and SetPlayerDeck; re-enables input.
	/// </summary>
	public void OnOK() {
		blockedInput = false;
	}
	private float checkTime = 5f;
	#region Updates Mono Methods
	/// <summary>
	/// A press becomes a drag once it lasts over 0.01 seconds and the card has left firstPosition;
	/// GameManager then records the dragged object, and OnMouseEnter ignores hovering while that
	/// flag is set.
	/// </summary>
	public void Update() {
		if(onPress) {
			onPressTime += Time.deltaTime;
			if(onPressTime > 0.01f && (dragCardTran.position != firstPosition)) {
				onPress = false;
				GameManager.isCardDraging = true;
				GameManager.cardDragingObj = dragCardTran.gameObject;
			}
		}
		Update(Time.deltaTime);
	}

	/// <summary>
	/// Draft: fires TournamentUpdate once when checkTime runs out and forwards each frame to
	/// tournamentDraft. Meltdown: after the limit, unless already heading to Defeat or Lobby,
	/// submits via StartJoinGame in a tournament, else loads Defeat with a game id or Lobby
	/// without; pings the lobby every 30 seconds while a game id is set.
	/// </summary>
	public void Update(float deltaTime) {
		if(mode.Contains("draft") && tournamentDraft != null) {
			if(checkTime > 0) {
				checkTime -= deltaTime;
				if(checkTime <= 0) {
					GameManager.TournamentUpdate(true);
				}
			}
			tournamentDraft.Update(deltaTime);
		}

        if (mode.Contains("meltdown")&&started) {
        	Debug.Log(mode);
            TimeSpan duration = DateTime.Now - startTime;
            if (duration.TotalSeconds > MELTDOWN_TIME_LIMIT&&GameManager.nextSceneName!="Defeat"&&GameManager.nextSceneName!="Lobby") {
                // Cleared first so this branch runs once.
                started=false;
                
				Debug.Log(mode+GameManager.tid);
				if(GameManager.tid > 0) {
					Debug.Log(mode+GameManager.tid);
				    StartCoroutine(StartJoinGame());
				}
				else
				{
					if(GameManager.mid!=0)
						GameManager.LoadScene("Defeat");
					else
						GameManager.LoadScene("Lobby");					
				}
            } 
        	
        	TimeSpan spendTime = DateTime.Now - lastPingTime;
            if(GameManager.mid!=0&&spendTime.TotalSeconds>30.0f)
            {
            	GameManager.LobbyPing();
            	lastPingTime = DateTime.Now;
            }
        } 
		
		// Runs every frame, but UpdateTournament's flag lets only one 15-second wait run at a
		// time, giving at most one update per 15 seconds.
		if(GameManager.tid > 0 && GameManager.tourNow.id == GameManager.tid) {
			StartCoroutine(UpdateTournament());
		}
	}
	private bool IsUpdateTornament = false;
	
	private IEnumerator UpdateTournament() {
		if(IsUpdateTornament) {
			yield break;
		}
		IsUpdateTornament = true;
		yield return new WaitForSeconds(15f);
		
		GameManager.TournamentUpdate(true);
		IsUpdateTornament = false;
	}
	#endregion

	/// <summary>
	/// In a tournament draft the whole GUI goes to tournamentDraft. Otherwise shows either the
	/// saved-deck picker or the normal buttons, then the meltdown countdown.
	/// </summary>
	public void OnGUI() {
		if(!HeaderMenu.CanDrawOtherGUI()) {
			return;
		}
		
		if(GameManager.tid > 0 && mode.Contains("draft")) {
			if(tournamentDraft != null) {
				tournamentDraft.OnGUI();
			}
			return;
		}
		guiScale = GameManager.GetGUIScale();
		GUISkin def = GameManager.GetGUISkin();
		if(isShowingLoad) {
			// Icon size is the texture height at guiScale 2 and half of it otherwise.
			float s = heroIcons[1].height;
			if(guiScale != 2) {
				s = s/2;
			}
			GUIStyle hoverStyle = new GUIStyle();
			hoverStyle.hover.background = classOn;
			hoverStyle.onHover.background = classOn;
			Rect rect = new Rect(0, 0, Screen.width, Screen.height);
			GUI.Box(rect, string.Empty);
			GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Space(10*guiScale);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			// One slot per hero number 1 to 20; a saved deck belongs to hero i when it starts with
			// i or i+1000 followed by a comma. Example: hero 3 matches "3," or "1003,". Matching
			// slots are clickable, others greyed.
			for(int i = 1; i <= 20; i++) {
				bool exists = false;
				int index = 0;
				for(int j = 0; j < GameManager.savedDecks.Count; j++) {
					if(GameManager.savedDecks[j].StartsWith(string.Empty + i + ",") || GameManager.savedDecks[j].StartsWith(string.Empty + (i + 1000) + ",")) {
						exists = true;
						index = j;
						break;
					}
				}
				if(exists) {
					GUILayout.Label(heroIcons[i], GUILayout.Width(s), GUILayout.Height(s));
					// Negative space stacks the invisible button over the icon so the hover
					// background shows on top of it.
					GUILayout.Space(-s);
					if(GUILayout.Button(string.Empty, hoverStyle, GUILayout.Width(s), GUILayout.Height(s))) {
						// Rebuilds the pool from the player library, then moves each saved id out
						// of it as AddCardToDeck does; ids missing from the pool are skipped and
						// reported, and only a complete deck is stored with SetPlayerDeck.
						ResetLibrary();
						deck.Clear();
						string[] cards = GameManager.savedDecks[index].Split(new char[] {','});
						bool missingCardInLibrary = false;
						for(int j = 0; j < cards.Length; j++) {
							int cardNumber = int.Parse(cards[j]);
							if(!library.Contains(cardNumber)) {
								missingCardInLibrary = true;
								continue;
							}
							deck.Add(cardNumber);
							if(numCards[library.IndexOf(cardNumber)] > 1) {
								numCards[library.IndexOf(cardNumber)]--;
							} else {
								int indexCard = library.IndexOf(cardNumber);
								numCards.RemoveAt(indexCard);
								library.RemoveAt(indexCard);
								MaxPage();
								if(currentPage > maxPage) {
									currentPage = maxPage;
								}
							}
						}
						DrawDeck(true);
						DrawCards(currentPage);
						isShowingLoad = false;
						if(missingCardInLibrary) {
							string message = "One or more cards were missing from your library. Please verify your deck and save it again to make it active.";
							HeaderMenu.ShowMessageOK(message, OnOK);
						} else {
							GameManager.SetPlayerDeck(deck, GameManager.deckID, OnOK);
						}
					}
				} else {
					GUI.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
					GUILayout.Label(heroIcons[i], GUILayout.Width(s), GUILayout.Height(s));
					GUI.color = Color.white;
				}
				GUILayout.Space(5*guiScale);
				// Starts a new row after every fifth icon.
				if(i%5 == 0) {
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.Space(5*guiScale);
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					rect.x = (Screen.width - 378*guiScale)/2;
					rect.y += 58*guiScale;
				}
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if(GUILayout.Button("CANCEL")) {
				isShowingLoad = false;
				blockedInput = false;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		} else {
			DrawButtons();
			DrawDeckButtons();
			DrawSearchCardType(guiScale);
		}
		if(mode.Contains("meltdown") && started) {
			TimeSpan duration = DateTime.Now - startTime;
			// Seconds left, floored at zero and shown as m:ss. Example: 125 gives "2:" and 5,
			// padded to "2:05"; under ten seconds the label turns red.
			int time = MELTDOWN_TIME_LIMIT - (int)duration.TotalSeconds;
			if(time <= 0) {
				time = 0;
			}
			string strTime = string.Empty;
			int tmp = time;
			if(tmp >= 60) {
				strTime = string.Empty + tmp/60 + ":";
				tmp -=  tmp/60*60;
			} else {
				strTime = "0:";
			}
			if(tmp >= MAX_CARD_PER_PAGE) {
				strTime += tmp;
			} else {
				strTime = strTime + "0" + tmp;
			}
			Rect rect = new Rect(0, Screen.height - 20*guiScale, Screen.width, 20*guiScale);
			
			GUILayout.BeginArea(rect);
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();

			if(time >= MAX_CARD_PER_PAGE) {
				GUILayout.Label(strTime);
			} else {
				GUI.color = Color.red;
				GUILayout.Label(strTime);
				GUI.color = Color.white;
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
	}

	#region Mouse use GUI
	/// <summary>
	/// On desktop, hovering a deck card selects it and rescrolls the row unless input is blocked, a
	/// drag is active or the last release was a drag. Draft mode forwards to tournamentDraft.
	/// </summary>
	public void OnMouseEnter(GameObject card) {
		if(GameManager.tid > 0 && mode.Contains("draft")) {
			Instance.tournamentDraft.OnMouseEnter(card);
			return;
		}
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || GameManager.isCardDraging) {
			return;
		}

		if(!blockedInput && !isDrugged && deckCards.IndexOf(card) >= 0) {
			currentDeck = deckCards.IndexOf(card);
			ScrollDeck();
		}
	}

	public void OnMouseOver(GameObject card) {
		if(GameManager.tid > 0 && mode.Contains("draft")) {
			Instance.tournamentDraft.OnMouseOver(card);
			return;
		}
	}

	/// <summary>
	/// Records the card's start position and arms the press timer Update uses to detect drags;
	/// skipped while input is blocked or the card is tweening. isDrugged is cleared on every
	/// non-draft press.
	/// </summary>
	public void OnMouseDown(GameObject card) {
		if(GameManager.tid > 0 && mode.Contains("draft")) {
			Instance.tournamentDraft.OnMouseDown(card);
			return;
		}
		GameManager.isCardDraging = false;
		if(!blockedInput && !sTween.IsMoving(card)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			var dist = 0.0f;
			new Plane (Vector3.up, transform.position).Raycast (ray, out dist);
			firstPosition = card.transform.position;

			onPress = true;
			onPressTime = 0;
			this.dragCardTran = card.transform;
		}
		isDrugged = false;
	}

	/// <summary>
	/// On a click, an unselected deck card becomes selected; any other card is zoomed toward the
	/// camera and input is blocked. Clicking the zoomed card again sends it back. A drag ending in
	/// the deck band adds an accepted pool card, a drag of a deck card out of it removes that card,
	/// and other drags tween back.
	/// </summary>
	public void OnMouseUp(GameObject card) {
		if(GameManager.tid > 0 && mode.Contains("draft")) {
			Instance.tournamentDraft.OnMouseUp(card);
			return;
		}
		onPress = false;
		GameManager.isCardDraging = false;
		if(!blockedInput) {
			lastPosition = card.transform.position;
			if(deckCards.Contains(card)) {
				selectEffect.transform.position = lastPosition;
			}
			// Only a move that changes both x and z counts as a drag; keeping either coordinate
			// counts as a click.
			if(lastPosition.x == firstPosition.x || lastPosition.z == firstPosition.z) {
				isDrugged = false;
			} else {
				isDrugged = true;
			}
		}
		int cardNumber = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
		if(!blockedInput && !isDrugged) {
			if(!sTween.IsMoving(card)) {
				int index = deckCards.IndexOf(card);
				if(index >= 0 && currentDeck != index) {
					currentDeck = index;
					ScrollDeck();
				} else {
					firstPosition = card.transform.position;
					card.transform.parent = Camera.main.transform;
					sTween.moveTo(card, 0.5f, 0, CameraControl.GetShowCardPos(null));
					if(deckCards.Contains(card)) {
						sTween.scaleTo(card, .5f, 0, 1, 1, 1);
						selectEffect.transform.parent = Camera.main.transform;
						sTween.moveTo(selectEffect, 0.5f, 0, CameraControl.GetShowCardPos(null));
						sTween.scaleTo(selectEffect, .5f, 0, 1, 1, 1);
					}
					blockedInput = true;
					clickedLastCard = card;
					card.GetComponent<UIDragCard>().enabled = false;
				}
			}
		} else if(blockedInput && clickedLastCard == card) {
			if(!sTween.IsMoving(card)) {
				card.transform.parent = null;
				sTween.moveTo(card, 0.5f, 0, firstPosition);
				if(deckCards.Contains(card)) {
					sTween.scaleTo(card, .5f, 0, 1.2f, 1.2f, 1.2f);
					selectEffect.transform.parent = null;
					sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
					sTween.scaleTo(selectEffect, .5f, 0, 1.2f, 1.2f, 1.2f);
				}
				blockedInput = false;
				card.GetComponent<UIDragCard>().enabled = true;
			}
		} else if(!blockedInput && isDrugged) {
			// The z band -90 to -20 contains the deck row, which sits at z -58.
			if(lastPosition.z > -90.0f && lastPosition.z < -20.0f &&  CheckCard(cardNumber)) {
				if(deckCards.Contains(card)) {
					sTween.moveTo(card, 0.5f, 0, firstPosition);
					sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
				} else {
					AddCardToDeck(cardNumber);
				}
			} else {
				if(deckCards.Contains(card)) {
					RemoveCardFromDeck(cardNumber);
				} else {
					sTween.moveTo(card, 0.5f, 0, firstPosition);
					sTween.moveTo(selectEffect, 0.5f, 0, firstPosition);
				}
			}
		}
		isDrugged = false;
	}
	
	/// <summary>
	/// Decides whether a card may enter the deck now. With an empty deck only heroes pass;
	/// otherwise heroes fail, as does a card with 4 or more copies already in the deck counting
	/// normal and foil (normal id plus 1000) together, and the type filter decides the rest.
	/// </summary>
	private bool CheckCard(int cardNumberAndSet) {
		CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumberAndSet);
		if(deck.Count == 0) {
			if(cardInfo.cardType == CardType.Hero) {
				return true;
			} else {
				return false;
			}
		}
		if(cardInfo.cardType == CardType.Hero) {
			return false;
		}
		int numCard = deck.FindAll(delegate(int obj) { return obj == cardNumberAndSet; }).Count;
		if(cardInfo.cardFlag == CardFlag.Foil) {
			numCard += deck.FindAll(delegate(int obj) { return obj == cardNumberAndSet - 1000; }).Count;
		} else {
			numCard += deck.FindAll(delegate(int obj) { return obj == cardNumberAndSet + 1000; }).Count;
		}
		if(numCard >= 4) {
			return false;
		}
		return ShadowEraCard.filterCards(cardInfo.cardNumber, cardInfo.cardSet, type);
	}
#endregion
	
	/// <summary>
	/// Counts deck entries below 510000; this is the number held against the 30-card minimum.
	/// </summary>
	private int GetDeckCount() {
		int res = 0;
		for(int i = 0; i < this.deck.Count; i++) {
			if(deck[i] < 510000) {
				res++;
			}
		}
		return res;
	}

}
