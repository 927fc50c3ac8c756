/*
 * Drives the deck-building screen: it fills a deck row and a library row of card objects, lets the
 * player move cards between them by click-and-confirm or by dragging, and offers save, load, AI
 * play or meltdown start depending on GameManager.deckBuilderType. Start fills the deck first,
 * then builds fullLibrary for the mode and calls RebuildLibrary, which derives libraryCards from
 * fullLibrary minus the deck's cards. AddCardToDeck and RemoveCardFromDeck keep both CardData
 * lists in step, and CheckCard decides which library cards are usable against the hero at
 * deckCards index 0. Input state is shared through blockedInput, clickedLastCard, firstPosition
 * and isDrugged, which the mouse handlers set and OnGUI and Update read. OnGUI draws either one of
 * the load or save overlays or the scroll and deck buttons, never both.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DeckBuilder : MonoBehaviour {
	
	private const int MAX_CARD_PER_PAGE = 10;
	
	public Transform DeckTransform;
	public Transform LibraryTransform;
	
	/// <summary>
	/// Cards currently in the deck; entry 0 is treated as the hero by CheckCard, by the save-slot
	/// hero mapping and by StartJoinGame, which writes it first and only once.
	/// </summary>
	private CardData deckCards = new CardData();
	private CardData libraryCards = new CardData();
	
	/// <summary>
	/// Every card the player may draw from, one entry per copy; libraryCards is rebuilt from this
	/// list minus the deck's cards, so a card owned several times must appear that many times here.
	/// </summary>
	private List<int> fullLibrary = new List<int>();
	
	private Vector3 lastPosition = new Vector3(0, 0, 0);
	/// <summary>
	/// Local position of the pressed card at mouse-down, compared with lastPosition on mouse-up to
	/// tell a click from a drag, and used as the return target when an add is refused.
	/// </summary>
	private Vector3 firstPosition = new Vector3(0, 0, 0);
	private Vector3 firstPos;
	
	public Texture2D goldTexture;
	public Texture2D shadowCrystalTexture16;
	public Texture2D shadowCrystalTexture32;
	public Texture2D shadowCrystalTexture64;
	
	private static DeckBuilder _instance = null;
	
	/// <summary>
	/// Lazily finds the scene object named DeckBuilder, takes its component and runs Init on first
	/// access; Init's own flag makes the later call from Awake do nothing.
	/// </summary>
	public static DeckBuilder Instance {
		get {
			if (_instance == null) {
				GameObject deckBuilderObj = GameObject.Find("DeckBuilder");
				if (deckBuilderObj == null) {
					Debug.LogError("DeckBuilder object not found!");
				}
				_instance = deckBuilderObj.GetComponent<DeckBuilder>();
				_instance.Init();
			}
			return _instance;
		}
	}
	
	private GameObject clickedLastCard = null;
	
	/// <summary>
	/// Scroll offsets in card steps; DrawScrollButtons changes them by 5 and tweens the row 40
	/// units per step, and they go back to 0 whenever the library is rebuilt or reset.
	/// </summary>
	private int currentDeck = 0;
	private int currentLibrary = 0;
	
	/// <summary>
	/// Set while a card is shown up close or a message box is open; most GUI and mouse handlers do
	/// nothing while it is true, and OnOK, the REMOVE/ADD buttons, a second click on the card or
	/// Update clear it.
	/// </summary>
	private bool blockedInput = false;
	
	/// <summary>
	/// When true, library cards failing CheckCard are left out; when false they are added but
	/// marked unusable.
	/// </summary>
	private bool hideUnusable = true;
	
	private static int MELTDOWN_TIME_LIMIT = 300;
	
	/// <summary>
	/// Set on mouse-up when the card ended away from firstPosition, so the release is handled as a
	/// drop instead of a click.
	/// </summary>
	private bool isDrugged = false;
	
	private bool initialized = false;
	
	/// <summary>
	/// Press tracking read by Update: a drag begins once the pressed card has moved at least 2
	/// units from firstPosition.
	/// </summary>
	private Transform dragCardTran = null;
	private bool onPress = false;
	private float onPressTime = 0;
	
	private GameObject emptyDeck = null;
	
	/// <summary>
	/// Linear count of entries equal to check; for example [5, 7, 5] with check 5 gives 2. Used to
	/// work out how many copies of a card the library should offer again.
	/// </summary>
	public static int CountListValues(List<int> listToCheck, int check) {
		int count = 0;
		for (int i=0; i<listToCheck.Count; i++) {
			if (listToCheck[i] == check) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Touching Instance runs Init before Start, then the card popup is hidden and parked at the
	/// deck builder's lower location.
	/// </summary>
	public void Awake() {
		Instance.Init();
		
		Popup.Hide();
		Popup.SetPopupLocation(new Vector3(0f, -82f, 15f));
	}
	
	/// <summary>
	/// Saved deck strings grouped by hero index 0 to 32, filled by ProcessSavedDecks and read by
	/// the load and save-slot screens to count a hero's saved decks.
	/// </summary>
	List<string>[] savedDecks = new List<string>[33];
	private void Init() {
		// Guard so the calls through Instance and Awake allocate the lists only once.
		if (initialized) return;

		for (int i=0; i<33; i++) {
			savedDecks[i] = new List<string>();
		}
		
		initialized = true;
	}
	
	/// <summary>
	/// Runs as a coroutine so the editor-only bundle loads and the meltdown server requests finish
	/// before the library is built; the deck is filled before the library because RebuildLibrary
	/// removes deck cards from fullLibrary and CheckCard needs the hero.
	/// </summary>
	public IEnumerator Start () {
		TexturePreloader.ClearQueue();
		
		// Only in the editor with no bundles loaded yet: the three local card bundles are loaded
		// one after another, each waited on before the next starts, and stored in GameManager.
		if (Application.isEditor && GameManager.cardAssetBundle == null) {
			// Start a download of the given URL
			string cardsUrl = "file://" + Application.dataPath + @"/AssetBundles/cards.unity3d";
			WWW cardBundleLoad = WWW.LoadFromCacheOrDownload(cardsUrl, BuildConfig.resourcesVersion);
			yield return cardBundleLoad;
			
			cardsUrl = "file://" + Application.dataPath + @"/AssetBundles/cardsDP.unity3d";
			WWW cardBundleLoadDP = WWW.LoadFromCacheOrDownload(cardsUrl, BuildConfig.resourcesVersion);
			yield return cardBundleLoadDP;
			
			cardsUrl = "file://" + Application.dataPath + @"/AssetBundles/cardsSF.unity3d";
			WWW cardBundleLoadSF = WWW.LoadFromCacheOrDownload(cardsUrl, BuildConfig.resourcesVersion);
			yield return cardBundleLoadSF;
			
			GameManager.cardAssetBundle = cardBundleLoad.assetBundle;
			GameManager.cardAssetBundleDP = cardBundleLoadDP.assetBundle;
			GameManager.cardAssetBundleSF = cardBundleLoadSF.assetBundle;
		}
		
		startTime = DateTime.Now;
		lastPingTime = DateTime.Now;
		
		HeaderMenu header = HeaderMenu.Instance;
		AudioManager am = AudioManager.Instance;
		
		am.ClearPlayList();
		am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();
		
		// Both CardData lists share this object as manager and lay their cards out under their own
		// transform; isDeck tells them apart.
		deckCards.manager = gameObject;
		deckCards.parent = DeckTransform;
		deckCards.isDeck = true;
		
		libraryCards.manager = gameObject;
		libraryCards.parent = LibraryTransform;
		libraryCards.isDeck = false;
		
		// Fill up the deck
		List<int> playerCards = new List<int>();
		if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.Normal) {
			playerCards = GameManager.GetPlayerDeck();
		}
		else if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.AI) {
			playerCards = GameManager.GetAIDeck();
		}
		
		// Cards are added without repositioning, then laid out once with UpdatePositions(0) and
		// counted with UpdateQuantities.
		for (int i=0; i<playerCards.Count; i++) {
			deckCards.AddCard(playerCards[i], true, false);
		}
		
		deckCards.UpdatePositions(0);
		deckCards.UpdateQuantities();
		
		// Yields one frame between filling the deck and building the library.
		yield return 0;
		
		// Fill up the library
		if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.Normal) {
			fullLibrary = GameManager.GetPlayerLibrary();
		}
		else if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.AI) {
			// The AI builder offers one copy of cards 1 to 20 and four copies of each card 21 to
			// 200, so fullLibrary holds 20 + 180 × 4 = 740 entries.
			for (int cardNumber=1; cardNumber<=20; cardNumber++) {
				fullLibrary.Add(cardNumber);
			}
			for (int cardNumber=21; cardNumber<=200; cardNumber++) {
				for (int i=0; i<4; i++) {
					fullLibrary.Add(cardNumber);
				}
			}
		}
		else if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown) {
			// GetGameMode and GetRandom4Packs post to the server one after the other; the
			// postMessage read below comes after the second, so the order matters. Unusable cards
			// stay visible in this mode.
			yield return StartCoroutine(GetGameMode());
			hideUnusable = false;
			
			yield return StartCoroutine(GetRandom4Packs());
			
			// The reply is split on '#' into groups and each group on ',' into card numbers, all
			// appended to a fresh fullLibrary; for example "3,4#9" gives [3, 4, 9]. int.Parse
			// throws on any empty or non-numeric piece.
			string[] decksString = GameManager.Instance.postMessage.Split('#');
			fullLibrary = new List<int>();
			for (int i=0; i<decksString.Length; i++) {
				string[] deckArray = decksString[i].Split(',');
				for (int j=0; j<deckArray.Length; j++) {
					int cardNumber = int.Parse(deckArray[j]);
					fullLibrary.Add(cardNumber);
				}
			}
			
			// From the player's real library, only card numbers at or above 510000 are carried
			// over into the meltdown pool.
			List<int> realLibrary = GameManager.GetPlayerLibrary();
			
			for (int i=0; i<realLibrary.Count; i++) {
				if (realLibrary[i] >= 510000) {
					fullLibrary.Add(realLibrary[i]);
				}
			}
		}
		
		// Builds libraryCards now that both the deck and fullLibrary are set, and lays it out.
		RebuildLibrary(true);
		
		currentLibrary = 0;
		currentDeck = 0;
		
		yield return 0;
		
		header.HideHeader();
		
		GameManager.screenManagerObject = gameObject;
		
		ProcessSavedDecks();
		
		// From here on Update may ping the lobby in meltdown mode.
		started = true;
		
		startTime = DateTime.Now;
		
		HeaderMenu.ShowHelp(HeaderMenu.HelpID.deckBuilder, null);
	}
	
	/// <summary>
	/// Regroups GameManager.savedDecks by a hero index taken from each string's first number. The
	/// ranges are tested from the highest down, so each number takes the first branch it exceeds;
	/// for example 21003 gives 21003 - 21000 + 20 = 23, 10205 gives 5 and 1007 gives 7, while 1000
	/// or less is used as is. The SAVE button in DrawDeckButtons repeats this mapping, so both must
	/// change together.
	/// </summary>
	private void ProcessSavedDecks() {
		// Clearing first lets OnSaveOK call this again without duplicating entries.
		for (int i=0; i<33; i++) {
			savedDecks[i] = new List<string>();
		}
		
		for (int i=0; i<GameManager.savedDecks.Count; i++) {
			string[] cardNumbers = GameManager.savedDecks[i].Split(',');
			int cardNumber = int.Parse(cardNumbers[0]);
			
			if (cardNumber > 21200) {
				cardNumber = cardNumber - 21200 + 30;
			}
			else if (cardNumber > 21000) {
				cardNumber = cardNumber - 21000 + 20;
			}
			else if (cardNumber > 20200) {
				cardNumber = cardNumber - 20200 + 30;
			}
			else if (cardNumber > 20000) {
				cardNumber = cardNumber - 20000 + 20;
			}
			else if (cardNumber > 11200) {
				cardNumber = cardNumber - 11200;
			}
			else if (cardNumber > 10200) {
				cardNumber = cardNumber - 10200;
			}
			else if (cardNumber > 1000) {
				cardNumber = cardNumber - 1000;
			}
			
			savedDecks[cardNumber].Add(GameManager.savedDecks[i]);
		}
	}
	
	/// <summary>
	/// Empties the deck and rebuilds the library from fullLibrary, putting both rows back at their
	/// first page. With the deck empty, CheckCard accepts only heroes, so afterwards only heroes
	/// are usable.
	/// </summary>
	public void ResetLibrary(bool updatePositions) {
		deckCards.Clear();
		RebuildLibrary(false);
		
		LibraryTransform.localPosition = new Vector3();
		currentLibrary = 0;
		DeckTransform.localPosition = new Vector3();
		currentDeck = 0;
		if (updatePositions) {
			libraryCards.UpdatePositions(0);
			libraryCards.UpdateQuantities();
		}
	}
	
	/// <summary>
	/// Recreates libraryCards from fullLibrary, filtered through CheckCard by the current deck,
	/// hideUnusable and the type filter.
	/// </summary>
	public void RebuildLibrary(bool updatePositions) {
		// Empty the list
		libraryCards.Clear();
		
		// Remove all the cards obtained from the fullLibrary
		List<int> tempDeckCards = deckCards.GetCards();
		// Removes one copy from a copy of fullLibrary per deck entry below 510000, since
		// List.Remove drops only the first match; deck entries at or above 510000 are not removed
		// and stay listed in the library as well.
		List<int> temp = new List<int>(fullLibrary);
		for (int i=0; i<tempDeckCards.Count; i++) {
			if (tempDeckCards[i] < 510000) {
				temp.Remove(tempDeckCards[i]);
			}
		}

		for (int i=0; i<temp.Count; i++) {
			// With hideUnusable, failing cards are skipped; otherwise each card is added with
			// CheckCard's result as its usable flag.
			if (hideUnusable) {
				if (CheckCard(temp[i])) {
					libraryCards.AddCard(temp[i], true, false);
				}
			}
			else {
				libraryCards.AddCard(temp[i], CheckCard(temp[i]), false);
			}
		}
		
		// The library scroll is reset because its length may have changed.
		LibraryTransform.localPosition = new Vector3();
		currentLibrary = 0;
		if (updatePositions) {
			libraryCards.UpdatePositions(0);
			libraryCards.UpdateQuantities();
		}
	}
	
	/// <summary>
	/// Replaces any earlier counter on the card with up to four HealNumber digit objects at fixed
	/// offsets from the card's position. Nothing is drawn for 1 or less unless displayOneQty is
	/// set, which lowers that threshold to 0, and values above 9999 are capped.
	/// </summary>
	public static void DrawNumberOfCard(GameObject card, int number, bool displayOneQty) {
		// Find and remove other counters first
		Transform counter = card.transform.Find("HealNumber(Clone)");
		// Destroys immediately so Find does not return the same counter again within this loop.
		while (counter) {
			DestroyImmediate(counter.gameObject);
			counter = card.transform.Find("HealNumber(Clone)");
		}

		if (!displayOneQty) {
			if (number <= 1) {
				return;
			}
		}
		else {
			if (number <= 0) {
				return;
			}
		}
		
		if (number > 9999) {
			number = 9999;
		}
		
		Vector3 counterPos = card.transform.position;
		
		bool lowerZUnitAdded = false;
		bool lowerZTenAdded = false;
		
		GameObject counterObj;
		
		int thousand = 0;
		int hundred = 0;
		int ten = 0;
		int unit = 0;
		
		// The slot just left of the leading digit is given the value 120 and is drawn as is; for
		// 57, hundred becomes 120, then ten 5 and unit 7, so three objects are created.
		if (number < 1000 && number >= 100) {
			thousand = 120;
		}
		else if (number < 100 && number >= 10) {
			hundred = 120;
		}
		else if (number < 10) {
			ten = 120;
		}
		
		// For four digits the lowerZ flags force hundreds, tens and units to be computed even when
		// zero; for 1234 the slots get 1, 2, 3 and 4.
		if (number >=1000) {
			lowerZTenAdded = true;
			thousand = number/1000;
			number = number - thousand * 1000;
		}
		
		if (thousand > 0) {
			counterPos = card.transform.position;
			// The thousands, hundreds, tens and units sit at x offsets 6.7, -1.7, -8.7 and -15.7,
			// each 0.2 up on y and 11.4 lower on z.
			counterPos.x += 6.7f;
			counterPos.y += 0.2f;
			counterPos.z -= 11.4f;
			
			// Each digit is parented to the card at unit scale so it moves with it and is found by
			// the cleanup loop on the next call.
			counterObj = (GameObject)Instantiate(Resources.Load("HealNumber"), counterPos, card.transform.rotation);
			counterObj.transform.parent = card.transform;
			counterObj.transform.localScale = new Vector3(1f, 1f, 1f);
			ShadowEraCard.SetNumber(counterObj, thousand);
		}
		
		if (number >= 100 || lowerZTenAdded) {
			lowerZUnitAdded = true;
			hundred = number/100;
			number = number - hundred * 100;
		}
		
		if (hundred > 0) {
			counterPos = card.transform.position;
			counterPos.x -= 1.7f;
			counterPos.y += 0.2f;
			counterPos.z -= 11.4f;
			
			counterObj = (GameObject)Instantiate(Resources.Load("HealNumber"), counterPos, card.transform.rotation);
			counterObj.transform.parent = card.transform;
			counterObj.transform.localScale = new Vector3(1f, 1f, 1f);
			ShadowEraCard.SetNumber(counterObj, hundred);
		}
		
		if (number >= 10 || lowerZUnitAdded || lowerZTenAdded) {
			ten = number/10;
			number = number - ten * 10;
		}
		
		if (ten > 0 || lowerZUnitAdded || lowerZTenAdded) {
			counterPos = card.transform.position;
			counterPos.x -= 8.7f;
			counterPos.y += 0.2f;
			counterPos.z -= 11.4f;
			
			counterObj = (GameObject)Instantiate(Resources.Load("HealNumber"), counterPos, card.transform.rotation);
			counterObj.transform.parent = card.transform;
			counterObj.transform.localScale = new Vector3(1f, 1f, 1f);
			ShadowEraCard.SetNumber(counterObj, ten);
		}

		counterPos = card.transform.position;
		
		// Once past the early returns, the units digit is drawn in every case.
		unit = number%10;
		
		counterPos.x -= 15.7f;
		counterPos.y += 0.2f;
		counterPos.z -= 11.4f;
		
		counterObj = (GameObject)Instantiate(Resources.Load("HealNumber"), counterPos, card.transform.rotation);
		counterObj.transform.parent = card.transform;
		counterObj.transform.localScale = new Vector3(1f, 1f, 1f);
		ShadowEraCard.SetNumber(counterObj, unit);
	}
	
	/// <summary>
	/// Draws paging arrows at the screen edges: the upper pair scrolls the deck row and the lower
	/// pair the library row, 5 steps per press, clamped. Upper buttons span from the top down to
	/// modelHeight, lower ones from 40 × guiScale below that to 40 × guiScale above the bottom.
	/// Each drawn rect is added to GameManager.buttons.
	/// </summary>
	private void DrawScrollButtons() {
		if (blockedInput) {
			return;
		}
		
		if (HeaderMenu.IsShowingMessage()) {
			return;
		}
		
		int guiScale = GameManager.GetGUIScale();
		float modelHeight = Screen.height * 0.38f - 40 * guiScale / 2;
		GUISkin bskin = GameManager.GetGUISkin();
		
		Rect leftButton = new Rect(						  	0, 0,                      40*guiScale, modelHeight);
		Rect rightButton = new Rect(Screen.width - (40*guiScale  ), 0,                      40*guiScale, modelHeight);
		
		Rect leftButton2 = new Rect(					   					  0, modelHeight + (40*guiScale), 40*guiScale, Screen.height - modelHeight - (40*guiScale)*2);
		Rect rightButton2 = new Rect(Screen.width - (40*guiScale), modelHeight + (40*guiScale), 40*guiScale, Screen.height - modelHeight - (40*guiScale)*2);
		
		bool needLeftArrow = true;
		bool needRightArrow = true;
		
		if (currentDeck == 0) {
			needLeftArrow = false;
		}
		// The deck right arrow hides once fewer than five entries remain past currentDeck; with 12
		// entries it hides from currentDeck 7 on, and a press from 5 clamps 10 down to 7.
		if (currentDeck >= (deckCards.cardNumbers.Count - 5)) {
			needRightArrow = false;
		}
		
		if (needLeftArrow) {
			GameManager.buttons.Add(leftButton);
			if (GUI.Button(leftButton, "<", "button_box_arial")) {
				GameManager.PressedGUIButton();
				
				currentDeck -= 5;
				if (currentDeck < 0) {
					currentDeck = 0;
				}
				// Tweens the row over 0.5 seconds to 40 units per step, so step 5 targets 200.
				sTween.moveTo(DeckTransform.gameObject,0.5f,0,40*(currentDeck),0,0);
			}
		}

		if (needRightArrow) {
			GameManager.buttons.Add(rightButton);
			
			if (GUI.Button(rightButton, ">", "button_box_arial")) {
				GameManager.PressedGUIButton();
				
				currentDeck += 5;
				if (currentDeck >= (deckCards.cardNumbers.Count - 5)) {
					currentDeck = (deckCards.cardNumbers.Count - 5);
				}
				sTween.moveTo(DeckTransform.gameObject,0.5f,0,40*(currentDeck),0,0);
			}
		}
		
		needLeftArrow = true;
		needRightArrow = true;
		
		if (currentLibrary == 0) {
			needLeftArrow = false;
		}
		// The library limit is half the library count minus 4; with 30 entries the arrow hides
		// from 11 on and a press clamps to 11.
		if (currentLibrary >= (libraryCards.Count/2 - 4)) {
			needRightArrow = false;
		}
		
		if (needLeftArrow) {
			GameManager.buttons.Add(leftButton2);
			
			if (GUI.Button(leftButton2, "<", "button_box_arial")) {
				GameManager.PressedGUIButton();
				
				currentLibrary -= 5;
				if (currentLibrary < 0) {
					currentLibrary = 0;
				}
				sTween.moveTo(LibraryTransform.gameObject,0.5f,0,40*(currentLibrary),0,0);
			}
		}

		if (needRightArrow) {
			GameManager.buttons.Add(rightButton2);
			
			if (GUI.Button(rightButton2, ">", "button_box_arial")) {
				GameManager.PressedGUIButton();
				
				currentLibrary += 5;
				if (currentLibrary >= (libraryCards.Count/2 - 4)) {
					currentLibrary = (libraryCards.Count/2 - 4);
				}
				sTween.moveTo(LibraryTransform.gameObject,0.5f,0,40*(currentLibrary),0,0);
			}
		}
		
		GameManager.GetNewGUISkin();
	}
	
	/// <summary>
	/// While a card is shown up close it offers REMOVE or ADD for it; otherwise it draws the bottom
	/// action row for the current mode, the deck size and the filter menu. The confirm button waits
	/// until the card's tween has stopped and it has left firstPosition.
	/// </summary>
	private void DrawDeckButtons() {
		
		if (HeaderMenu.IsShowingMessage()) {
			return;
		}
		
		int guiScale = GameManager.GetGUIScale();
		
		if (blockedInput) {
			if (clickedLastCard!=null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.localPosition!=firstPosition) {
				Rect confirmRect = new Rect((Screen.width - 160 * guiScale) /2, Screen.height - 50 * guiScale, 160 * guiScale, 46 * guiScale);
				// On these screen sizes the confirm button moves to the right edge, vertically
				// centred.
				if (Screen.width == 480 || Screen.width == 960|| (guiScale==2 && Screen.height<768)) {
					confirmRect = new Rect(Screen.width - 156 * guiScale, (Screen.height - 46 * guiScale) /2, 160 * guiScale, 46 * guiScale);
				}
				
				int cardNumberAndSet = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
				// Membership in deckCards decides between REMOVE and ADD; ADD is drawn only when
				// CheckCard accepts the card.
				if (deckCards.objs.Contains(clickedLastCard)) {
					if (GUI.Button(confirmRect, "REMOVE")) {
						GameManager.PressedGUIButton();
						// The card goes back under its row transform and input is unblocked before
						// the deck changes, so the relayout that follows includes it and dragging
						// works again.
						clickedLastCard.transform.parent = DeckTransform;
						clickedLastCard = null;
						blockedInput = false;
						EnableDragging();
						
						RemoveCardFromDeck(cardNumberAndSet, true, false);
					}
				}
				else {
					if (CheckCard(cardNumberAndSet)) {
						if (GUI.Button(confirmRect, "ADD")) {
							GameManager.PressedGUIButton();
							clickedLastCard.transform.parent = LibraryTransform;
							clickedLastCard = null;
							blockedInput = false;
							EnableDragging();
							AddCardToDeck(cardNumberAndSet);
						}
					}
				}
			}
		}
		
		// No row buttons while a card is open, after a drag, or while the last clicked card is
		// still moving.
		if (blockedInput || isDrugged || sTween.IsMoving(clickedLastCard)) {
			return;
		}
		
		if (blockedInput) {
			return;
		}
		
		
		float modelHeight = Screen.height * 0.38f - 40 * guiScale / 2;
		
		// An empty deck can only take a hero, so a prompt replaces the buttons.
		if (deckCards.Count == 0) {
			GUILayout.BeginArea(new Rect(0,modelHeight,Screen.width,Screen.height-modelHeight));
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("FIRST, CHOOSE THE HERO FOR THE DECK");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		else {
			GUILayout.BeginArea(new Rect(0,modelHeight,Screen.width,Screen.height-modelHeight));
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			
			// CLEAR empties the deck; in meltdown unusable cards stay shown, elsewhere they are
			// hidden again.
			if (GUILayout.Button("CLEAR") && !blockedInput) {
				GameManager.PressedGUIButton();
				if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown) {
					hideUnusable = false;
				}
				else {
					hideUnusable = true;
				}
				ResetLibrary(true);
			}
			
			if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.Normal) {
				if (GUILayout.Button("SAVE") && !blockedInput) {
					GameManager.PressedGUIButton();
					// Saving needs at least 30 cards as counted by GetDeckCount, which leaves out
					// card numbers at or above 510000.
					if (GetDeckCount() < 30) {
						blockedInput = true;
						HeaderMenu.ShowMessageOK("Your deck must contain a minimum of 30 cards.", OnOK);
					}
					else {
						// Maps the hero at deck index 0 to a hero index with the same ranges as
						// ProcessSavedDecks; the first saved deck for that hero goes straight to
						// slot 1, otherwise the slot chooser opens.
						curHeroForSlot = deckCards.cardNumbers[0];
						if (curHeroForSlot > 21200) {
							curHeroForSlot = curHeroForSlot - 21200 + 30;
						}
						else if (curHeroForSlot > 21000) {
							curHeroForSlot = curHeroForSlot - 21000 + 20;
						}
						else if (curHeroForSlot > 20200) {
							curHeroForSlot = curHeroForSlot - 20200 + 30;
						}
						else if (curHeroForSlot > 20000) {
							curHeroForSlot = curHeroForSlot - 20000 + 20;
						}
						else if (curHeroForSlot > 11200) {
							curHeroForSlot = curHeroForSlot - 11200;
						}
						else if (curHeroForSlot > 10200) {
							curHeroForSlot = curHeroForSlot - 10200;
						}
						else if (curHeroForSlot > 1000) {
							curHeroForSlot = curHeroForSlot - 1000;
						}
						
						Debug.Log ("curHeroForSlot " + curHeroForSlot);
						
						if (savedDecks[curHeroForSlot].Count == 0) {
							GameManager.SetPlayerDeck(deckCards.GetCards(), 1, OnSaveOK);
						}
						else {
							isShowingSaveSlot = true;
						}
					}
				}
				
				if (!GameManager.isOffline) {
					if (GUILayout.Button("LOAD") && !blockedInput) {
						GameManager.PressedGUIButton();
						blockedInput = true;
						isShowingLoad = true;
					}
				}
			}
			else if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.AI) {
				if (GUILayout.Button("PLAY") && !blockedInput) {
					GameManager.PressedGUIButton();
					if (GetDeckCount() < 30) {
						blockedInput = true;
						HeaderMenu.ShowMessageOK("The AI deck must contain a minimum of 30 cards.", OnOK);
					}
					else {
						// AI play stores the deck, resets the match fields GameManager reads for a
						// game and loads Gameplay with this deck as the enemy; blockedInput stays
						// set while the scene changes.
						GameManager.InsertAIDeck(deckCards.GetCards());
						blockedInput = true;
						
						GameManager.qid = 999;
						GameManager.mid = 0;
						GameManager.mpHistory = string.Empty;
						GameManager.mpTurnIndex = 0;
						GameManager.mpIsObserving = false;
						
						GameManager.SetEnemyDeck(deckCards.GetCards());
						GameManager.LoadScene("Gameplay");
					}
				}
			}
			else if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown) {
				TextAnchor savedAlign = GUI.skin.button.alignment;
				GUI.skin.button.alignment = TextAnchor.MiddleCenter;
				
				// The meltdown start button also needs 30 cards; started is cleared so Update
				// stops pinging while StartJoinGame sends the deck.
				if (GUILayout.Button("START 200  .", "button_red", GUILayout.Width(155*guiScale)) && !blockedInput) {
					GameManager.PressedGUIButton();
					if (GetDeckCount() < 30) {
						blockedInput = true;
						HeaderMenu.ShowMessageOK("You must have at least 30 cards in your deck.", OnOK);
					}
					else {
						started = false;
						StartCoroutine(StartJoinGame());
					}
				}
				
				// On repaint the gold icon is drawn over the last button's rect, offset to sit
				// inside its label; the skin's button alignment is restored right after.
				if (Event.current.type == EventType.Repaint) {
					Rect r = GUILayoutUtility.GetLastRect();
					r.x += 110*guiScale;
					r.y += 12*guiScale;
					r.width = 16*guiScale;
					r.height = 16*guiScale;
					GUI.DrawTexture(r, goldTexture);
				}
				
				GUI.skin.button.alignment = savedAlign;
				
				if (GUILayout.Button("LEAVE") && !blockedInput) {
					GameManager.PressedGUIButton();
					// LEAVE goes back to the Lobby scene when no match id is set, otherwise leaves
					// the lobby game.
					if (GameManager.mid == 0) GameManager.LoadScene("Lobby");
					else GameManager.LobbyLeaveGame();
				}
			}
			
			// Shows the playable card count with a plural above one, so 0 reads "0 card".
			int deckCount = GetDeckCount();
			string info = deckCount.ToString() + " card";
			if (deckCount > 1) {
				info += "s";
			}
			GUILayout.FlexibleSpace();
			GUILayout.Label(info);
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			ShowSearchCards();
		}
	}
	
	/// <summary>
	/// Removing the hero (unless ignoreRemovedHero) clears the whole deck through ResetLibrary;
	/// other cards at or above 510000 just leave the deck, and the rest go back to the library.
	/// cardNumberCount is read before the change, so 4 means the card just dropped below the limit
	/// and its hidden or greyed copies are restored.
	/// </summary>
	private void RemoveCardFromDeck(int cardNumber, bool updatePositions, bool ignoreRemovedHero) {
		Popup.Hide();
		Popup.Delay(0.5f);
		CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumber);
		
		int cardNumberCount = deckCards.NormalizedCount(cardNumber);
		
		if (cardInfo.cardType == CardType.HERO && !ignoreRemovedHero) {
			if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown) {
				hideUnusable = false;
			}
			else {
				hideUnusable = true;
			}
			ResetLibrary(true);
		}
		else if (cardNumber >= 510000) {
			deckCards.RemoveCard(cardNumber, true);
		}
		else {
			deckCards.RemoveCard(cardNumber, updatePositions);
			libraryCards.AddCard(cardNumber, true, updatePositions);
		}
		
		// Check if we need to enable the cards in the library again
		if (cardNumberCount == 4) {
			int normalizedCardNumber = ShadowEraCard.GetNormalizedCardNumber(cardNumber);
			
			if (hideUnusable) {
				// Each copy count is recomputed for the normalized number and the numbers 1000 and
				// 2000 above it as owned in fullLibrary minus those in the deck and in the
				// library; for example 4 owned, 3 in the deck and 0 shown adds 1.
				for (int i=0; i<3; i++) {
					int cardToShow = CountListValues(fullLibrary, normalizedCardNumber) - deckCards.Quantity(normalizedCardNumber) - libraryCards.Quantity(normalizedCardNumber);
					for (int j=0; j<cardToShow; j++) {
						libraryCards.AddCard(normalizedCardNumber, true, updatePositions);
					}
					
					normalizedCardNumber += 1000;
				}
			}
			else {
				// When unusable cards are shown, the three variants are just re-enabled.
				libraryCards.SetUsable(normalizedCardNumber, true);
				libraryCards.SetUsable(normalizedCardNumber + 1000, true);
				libraryCards.SetUsable(normalizedCardNumber + 2000, true);
			}
		}
	}
	
	/// <summary>
	/// Adds a card after hero and copy-limit checks, moving it out of the library. A new hero
	/// replaces the current one in place when both have the same usableBy; otherwise the deck is
	/// reset and the library rebuilt for the new hero at the end.
	/// </summary>
	private void AddCardToDeck(int cardNumber) {
		Popup.Hide();
		Popup.Delay(0.5f);
		
		// If adding a hero, try to remove a hero (cards the same color as the new hero)
		bool heroRemoved = false;
		CardNumberInfo addedCardInfo = ShadowEraCard.GetCardInfo(cardNumber);
		if (deckCards.Count > 0 && addedCardInfo.cardType == CardType.HERO) {
			CardNumberInfo removedCardInfo = ShadowEraCard.GetCardInfo(deckCards.cardNumbers[0]);
			
			ShadowEraCard newRemovedCard = new ShadowEraCard(removedCardInfo.cardNumber, removedCardInfo.cardSet, 0);
			ShadowEraCard newAddedCard = new ShadowEraCard(addedCardInfo.cardNumber, addedCardInfo.cardSet, 0);
			
			if (newRemovedCard.usableBy == newAddedCard.usableBy) {
				RemoveCardFromDeck(deckCards.cardNumbers[0], false, true);
				heroRemoved = true;
			}
			else {
				ResetLibrary(false);
			}
		}

		int cardNumberCount = deckCards.NormalizedCount(cardNumber);

		// A fifth copy across all variants is refused: the card tweens back to firstPosition and
		// input stays blocked until the message's OK.
		if (cardNumberCount >= 4) {
			HeaderMenu.ShowMessageOK("Sorry, your deck can only contain 4 of the same card.", OnOK);
			sTween.moveTo(clickedLastCard,0.5f,0,firstPosition);
			blockedInput = true;
		}
		else {
			// A card at or above 540000 replaces any other in that range, and one from 510000 to
			// 539999 replaces others in its range, so the deck keeps at most one of each; i--
			// revisits the index after each removal.
			if (cardNumber >= 540000) {
				for (int i=0; i<deckCards.Count; i++) {
					if (deckCards.cardNumbers[i] >= 540000) {
						deckCards.RemoveCard(deckCards.cardNumbers[i], false);
						i--;
					}
				}
			}
			else if (cardNumber >= 510000) {
				for (int i=0; i<deckCards.Count; i++) {
					if (deckCards.cardNumbers[i] >= 510000 && deckCards.cardNumbers[i] < 540000) {
						deckCards.RemoveCard(deckCards.cardNumbers[i], false);
						i--;
					}
				}
			}
			
			deckCards.AddCard(cardNumber, true, true);
			// Cards at or above 510000 stay in the library, which is only laid out again.
			if (cardNumber >= 510000) {
				libraryCards.UpdatePositions(0.5f);
			}
			else {
				libraryCards.RemoveCard(cardNumber, true);
			}
			
			// A count of 3 before this add means the card has just reached 4, so all three
			// variants are hidden or greyed.
			if (cardNumberCount == 3) {
				// It went from 3 to 4, still need to remove the rest from the library.
				int normalizedCardNumber = ShadowEraCard.GetNormalizedCardNumber(cardNumber);
				
				if (hideUnusable) {
					for (int i=0; i<libraryCards.Count; i++) {
						if (libraryCards.cardNumbers[i] == normalizedCardNumber
						    || libraryCards.cardNumbers[i] == normalizedCardNumber + 1000
						    || libraryCards.cardNumbers[i] == normalizedCardNumber + 2000) {
							libraryCards.RemoveCard(libraryCards.cardNumbers[i], true);
							i--;
						}
					}
				}
				else {
					libraryCards.SetUsable(normalizedCardNumber, false);
					libraryCards.SetUsable(normalizedCardNumber + 1000, false);
					libraryCards.SetUsable(normalizedCardNumber + 2000, false);
				}
			}
			
			// At this point, the deck won't be empty, when adding a heroes.
			if (addedCardInfo.cardType == CardType.HERO) {
				if (heroRemoved == false) {
					hideUnusable = true;
					RebuildLibrary(true);
				}
				else {
					deckCards.UpdatePositions(0.5f);
				}
			}
		}
	}
	
	/// <summary>
	/// Hero index 0 to 32 chosen by SAVE or the load screen, used by the slot screens to index
	/// savedDecks and the icon arrays.
	/// </summary>
	private int curHeroForSlot = 1;
	
	TypeSearch type;
	bool showComboxTypeSearch = false;

	private void resetStateFilterCombox()
	{
		type = TypeSearch.all;
		showComboxTypeSearch = false;
	}
	
	/// <summary>
	/// Bottom-right Filter button toggling a list of choices; picking one sets hideUnusable or the
	/// type filter and rebuilds the library at once. The type choices appear only while unusable
	/// cards are hidden, and every choice closes the list.
	/// </summary>
	void ShowSearchCards()
	{
		int guiScale = GameManager.GetGUIScale();
		
		GameManager.GUILayoutBottomRight();
		GUILayout.BeginVertical();
		
		if (showComboxTypeSearch) {
			if (!hideUnusable) {
				if (GUILayout.Button("Hide Unusable")) 
				{
					GameManager.PressedGUIButton();
					hideUnusable = true;
					showComboxTypeSearch = false;
					type = TypeSearch.all;
					RebuildLibrary(true);
				}
			}
			if (hideUnusable) {
				if (GUILayout.Button("Show Unusable")) 
				{
					GameManager.PressedGUIButton();
					hideUnusable = false;
					showComboxTypeSearch = false;
					type = TypeSearch.all;
					RebuildLibrary(true);
				}
			}
			
			// Negative spacing pulls the buttons together into a compact list.
			GUILayout.Space(-13*guiScale);
			if (hideUnusable) {
				if (GUILayout.Button("All")) 
				{
					GameManager.PressedGUIButton();
					type = TypeSearch.all;
					RebuildLibrary(true);
					showComboxTypeSearch = false;
				}
				GUILayout.Space(-13*guiScale);
				if (GUILayout.Button("Allies")) 
				{
					GameManager.PressedGUIButton();
					type = TypeSearch.allies;
					RebuildLibrary(true);
					showComboxTypeSearch = false;
				}
				GUILayout.Space(-13*guiScale);
				if (GUILayout.Button("Abilities")) 
				{
					GameManager.PressedGUIButton();
					type = TypeSearch.abilities;
					RebuildLibrary(true);
					showComboxTypeSearch = false;
				}
				GUILayout.Space(-13*guiScale);
				if (GUILayout.Button("Items")) 
				{
					GameManager.PressedGUIButton();
					type = TypeSearch.items;
					RebuildLibrary(true);
					showComboxTypeSearch = false;
				}	
				GUILayout.Space(-13*guiScale);
				if (GUILayout.Button("Armor")) 
				{
					GameManager.PressedGUIButton();
					type = TypeSearch.armors;
					RebuildLibrary(true);
					showComboxTypeSearch = false;
				}	
				GUILayout.Space(-13*guiScale);
				if (GUILayout.Button("Weapons")) 
				{
					GameManager.PressedGUIButton();
					type = TypeSearch.weapons;
					RebuildLibrary(true);
					showComboxTypeSearch = false;
				}
				GUILayout.Space(-13*guiScale);
				if (GUILayout.Button("Extras")) 
				{
					GameManager.PressedGUIButton();
					type = TypeSearch.sleeves;
					RebuildLibrary(true);
					showComboxTypeSearch = false;
				}
				GUILayout.Space(-13*guiScale);
			}
		}
		
		if (GUILayout.Button("Filter")) 
		{
			GameManager.PressedGUIButton();
			showComboxTypeSearch = !showComboxTypeSearch;
		}

		GUILayout.EndVertical();
		GameManager.GUILayoutBottomRightEnd();
	}
	
	/// <summary>
	/// Message-box callback that unblocks input.
	/// </summary>
	public void OnOK() {
		blockedInput = false;
	}
	
	/// <summary>
	/// After a save, the saved decks are regrouped so the slot screens count the new deck.
	/// </summary>
	public void OnSaveOK() {
		blockedInput = false;
		ProcessSavedDecks();
	}
	
	/// <summary>
	/// Slot used by OnConfirmPurchase, set just before the unlock message opens.
	/// </summary>
	private int confirmPurchaseSlot = 1;
	/// <summary>
	/// Saves the deck to confirmPurchaseSlot through SetPlayerDeck and closes the slot chooser.
	/// </summary>
	public void OnConfirmPurchase() {
		GameManager.SetPlayerDeck(deckCards.GetCards(), confirmPurchaseSlot, OnSaveOK);
		isShowingSaveSlot = false;
	}
	
	bool isShowingLoad = false;
	bool isShowingLoadSlot = false;
	bool isShowingSaveSlot = false;
	public Texture2D[] heroIcons;
	public Texture2D[] altHeroIcons;
	public Texture2D classOn;
	
	/// <summary>
	/// HeaderMenu can block this screen's GUI entirely; the overlay flags are tested in order, so
	/// an open load screen takes precedence over the slot screens.
	/// </summary>
	public void OnGUI() {
		
		if (!HeaderMenu.CanDrawOtherGUI()) {
			return;
		}
		
		GameManager.GetNewGUISkin();
		
		if (isShowingLoad) {
			DrawLoadScreen();
		}
		else if (isShowingLoadSlot) {
			DrawLoadSlotScreen();
		}
		else if (isShowingSaveSlot) {
			DrawSaveSlotScreen();
		}
		else {
			DrawScrollButtons();
			DrawDeckButtons();
		}
	}
	
	public int loadPage = 0;
	
	/// <summary>
	/// Full-screen grid of hero icons in rows of five over two pages; heroes with saved decks are
	/// clickable, others are dimmed and do nothing. A single saved deck loads straight from slot 1,
	/// more open the slot chooser.
	/// </summary>
	void DrawLoadScreen() {
		// Button size follows the icon texture's height: halved at GUI scale 1, doubled at scale
		// 4.
		float buttonWidth = heroIcons[1].height;
		
		int guiScale = GameManager.GetGUIScale();
		if (guiScale == 1) {
			buttonWidth = buttonWidth/2;
		}
		else if (guiScale == 4) {
			buttonWidth = buttonWidth*2;
		}
		
		Rect leftArrow = new Rect(45*guiScale, Screen.height/2 - 125*guiScale, 25*guiScale, 250*guiScale);
		Rect rightArrow = new Rect(Screen.width - 45*guiScale - 25*guiScale, Screen.height/2 - 125*guiScale, 25*guiScale, 250*guiScale);
		// On these screen sizes both arrows get a height derived from 480 × guiScale and are
		// centred vertically.
		if (Screen.width == 480 || Screen.width == 960 || (guiScale==2 && Screen.height<768)) {
			leftArrow.height = (int)(480*guiScale - Screen.height/2 - 125*guiScale*1.2);
			leftArrow.y = (Screen.height - leftArrow.height)/2;
			rightArrow.height = leftArrow.height;
			rightArrow.y = leftArrow.y;
		}
		
		GUIStyle filterHero = new GUIStyle();
		filterHero.hover.background = classOn;
		filterHero.onHover.background = classOn;
		
		GUIStyle filterHeroDis = new GUIStyle();
		
		Rect placeholder = new Rect(0, 0, Screen.width, Screen.height);
		
		GUI.Box(placeholder, string.Empty, "window");
		GUISkin bskin = GameManager.GetGUISkin();
		
		if (loadPage>0 && GUI.Button(leftArrow, "<", "button_box_arial") && !blockedInput) {
			loadPage--;
		}
		if (loadPage==0 && GUI.Button(rightArrow, ">", "button_box_arial") && !blockedInput) {
			loadPage++;
		}
		GameManager.GetNewGUISkin();

		
		GUILayout.BeginArea(new Rect(0,0,Screen.width,Screen.height));
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.Space(10 * guiScale);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		
		// Page 0 lists heroes 1 to 20, page 1 heroes 21 to 32, or only 31 and 32 when
		// BuildConfig.enableShatteredFates is false.
		int startHero = 1;
		int endHero = 20;
		if (loadPage == 1) {
			startHero = 21;
			endHero = 32;
			if (!BuildConfig.enableShatteredFates) {
				startHero += 10;
			}
		}

		for (int i=startHero; i<=endHero; i++) {
			if (savedDecks[i].Count >= 1) {
				filterHero.normal.background = heroIcons[i];
				GUILayout.Label(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth));
				// The label draws the icon and the negative space lays the button over it, so the
				// hover texture appears on top of the icon.
				GUILayout.Space(-buttonWidth);
				if (GUILayout.Button(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth))) {
					GameManager.PressedGUIButton();
					
					if (savedDecks[i].Count == 1) {
						StartCoroutine(LoadSavedDeck(i, 1));
					}
					else {
						curHeroForSlot = i;
						isShowingLoad = false;
						isShowingLoadSlot = true;
					}
				}
			}
			else {
				GUI.color = new Color(0.5f,0.5f,0.5f,0.75f);
				filterHero.normal.background = heroIcons[i];
				GUILayout.Label(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth));
				GUILayout.Space(-buttonWidth);
				if (GUILayout.Button(string.Empty, filterHeroDis, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth))) {
					GameManager.PressedGUIButton();
				}
				GUI.color = Color.white;
			}
			
			GUILayout.Space(5 * guiScale);
			// After each hero index divisible by 5 a new row starts; page 1 from 21 breaks after
			// 25 and 30.
			if (i%5==0) {
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.Space(5 * guiScale);
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				placeholder.x = (Screen.width - 378 * guiScale)/2;
				placeholder.y += 58 * guiScale;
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
		if (GUILayout.Button("CANCEL")) {
			GameManager.PressedGUIButton();
			isShowingLoad = false;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();
		GameManager.GetNewGUISkin();
	}
	
	/// <summary>
	/// Offers slots 1 and 2 for curHeroForSlot, plus slot 3 when that hero has more than two saved
	/// decks; a choice starts LoadSavedDeck and closes this screen. Buttons are 128 pixels, doubled
	/// or quadrupled at GUI scale 2 or 4.
	/// </summary>
	void DrawLoadSlotScreen() {
		
		float buttonWidth = 128;
		int guiScale = GameManager.GetGUIScale();
		if (guiScale == 2) {
			buttonWidth *= 2;
		}
		else if (guiScale == 4) {
			buttonWidth *= 4;
		}
		
		GUIStyle filterHero = new GUIStyle();
		filterHero.hover.background = classOn;
		filterHero.onHover.background = classOn;
		
		Rect placeholder = new Rect(0, 0, Screen.width, Screen.height);
		
		GUI.Box(placeholder, string.Empty, "window");
		GameManager.GUILayoutFullCenter();
		GUILayout.BeginVertical();

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Choose a deck to load");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.Space(10 * guiScale);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginVertical();
		filterHero.normal.background = heroIcons[curHeroForSlot];
		GUILayout.Label(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth));
		GUILayout.Space(-buttonWidth);
		if (GUILayout.Button(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth))) {
			GameManager.PressedGUIButton();
			
			StartCoroutine(LoadSavedDeck(curHeroForSlot, 1));
			isShowingLoadSlot = false;
		}
		GUILayout.Label("Slot 1");
		GUILayout.EndVertical();
		
		GUILayout.Space(20*guiScale);
		
		GUILayout.BeginVertical();
		filterHero.normal.background = altHeroIcons[curHeroForSlot];
		GUILayout.Label(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth));
		GUILayout.Space(-buttonWidth);
		if (GUILayout.Button(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth))) {
			GameManager.PressedGUIButton();
			
			StartCoroutine(LoadSavedDeck(curHeroForSlot, 2));
			isShowingLoadSlot = false;
		}
		GUILayout.Label("Slot 2");
		GUILayout.EndVertical();
		
		if (savedDecks[curHeroForSlot].Count > 2) {
			GUILayout.Space(20*guiScale);
			
			GUILayout.BeginVertical();
			filterHero.normal.background = altHeroIcons[curHeroForSlot];
			GUILayout.Label(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth));
			GUILayout.Space(-buttonWidth);
			if (GUILayout.Button(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth))) {
				GameManager.PressedGUIButton();
				
				StartCoroutine(LoadSavedDeck(curHeroForSlot, 3));
				isShowingLoadSlot = false;
			}
			GUILayout.Label("Slot 3");
			GUILayout.EndVertical();
		}
		
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.Space(10 * guiScale);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("CANCEL")) {
			GameManager.PressedGUIButton();
			isShowingLoadSlot = false;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		GameManager.GUILayoutFullCenterEnd();
	}
	
	/// <summary>
	/// Slot 1 saves at once. Slot 2 saves only if the hero already has more than one saved deck,
	/// otherwise it asks to unlock for 25 crystals; slot 3 is listed only in that case and needs
	/// more than two saved decks or a 50-crystal unlock. The crystal and gold readout is drawn on
	/// top.
	/// </summary>
	void DrawSaveSlotScreen() {
		
		float buttonWidth = 128;
		int guiScale = GameManager.GetGUIScale();
		if (guiScale == 2) {
			buttonWidth *= 2;
		}
		else if (guiScale == 4) {
			buttonWidth *= 4;
		}
		
		GUIStyle filterHero = new GUIStyle();
		filterHero.hover.background = classOn;
		filterHero.onHover.background = classOn;
		
		Rect placeholder = new Rect(0, 0, Screen.width, Screen.height);
		
		GUI.Box(placeholder, string.Empty, "window");
		GameManager.GUILayoutFullCenter();
		GUILayout.BeginVertical();

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Choose a save slot for this deck");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.Space(10 * guiScale);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginVertical();
		filterHero.normal.background = heroIcons[curHeroForSlot];
		GUILayout.Label(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth));
		GUILayout.Space(-buttonWidth);
		if (GUILayout.Button(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth))) {
			GameManager.PressedGUIButton();
			
			GameManager.SetPlayerDeck(deckCards.GetCards(), 1, OnSaveOK);
			isShowingSaveSlot = false;
		}
		GUILayout.Label("Slot 1");
		GUILayout.EndVertical();
		
		GUILayout.Space(20*guiScale);
		
		GUILayout.BeginVertical();
		filterHero.normal.background = altHeroIcons[curHeroForSlot];
		GUILayout.Label(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth));
		GUILayout.Space(-buttonWidth);
		if (GUILayout.Button(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth))) {
			GameManager.PressedGUIButton();
			if (savedDecks[curHeroForSlot].Count > 1) {
				GameManager.SetPlayerDeck(deckCards.GetCards(), 2, OnSaveOK);
				isShowingSaveSlot = false;
			}
			else {
				confirmPurchaseSlot = 2;
				HeaderMenu.ShowMessageOKCancel("Unlock this slot for 25 Shadow Crystals?", OnConfirmPurchase, OnOK);
			}
		}
		if (savedDecks[curHeroForSlot].Count > 1) {
			GUILayout.Label("Slot 2");
		}
		else {
			GUILayout.Label("25   ");
			// A zero-size layout rect gives the current position; the crystal icon is shifted up
			// and right beside the price label, with the texture matching the GUI scale.
			Rect r = GUILayoutUtility.GetRect(0f, 0f);
			r.x += 74*guiScale;
			r.y -= 29*guiScale;
			r.width = 16*guiScale;
			r.height = 16*guiScale;
			if (guiScale == 1) {
				GUI.DrawTexture(r, shadowCrystalTexture16);
			}
			else if (guiScale == 2) {
				GUI.DrawTexture(r, shadowCrystalTexture32);
			}
			else if (guiScale == 4) {
				GUI.DrawTexture(r, shadowCrystalTexture64);
			}
		}
		GUILayout.EndVertical();
		
		if (savedDecks[curHeroForSlot].Count > 1) {
			GUILayout.Space(20*guiScale);
			
			GUILayout.BeginVertical();
			filterHero.normal.background = altHeroIcons[curHeroForSlot];
			GUILayout.Label(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth));
			GUILayout.Space(-buttonWidth);
			if (GUILayout.Button(string.Empty, filterHero, GUILayout.Width(buttonWidth), GUILayout.Height(buttonWidth))) {
				if (savedDecks[curHeroForSlot].Count > 2) {
					GameManager.PressedGUIButton();
					GameManager.SetPlayerDeck(deckCards.GetCards(), 3, OnSaveOK);
					isShowingSaveSlot = false;
				}
				else {
					confirmPurchaseSlot = 3;
					HeaderMenu.ShowMessageOKCancel("Unlock this slot for 50 Shadow Crystals?", OnConfirmPurchase, OnOK);
				}
			}
			if (savedDecks[curHeroForSlot].Count > 2) {
				GUILayout.Label("Slot 3");
			}
			else {
				GUILayout.Label("50   ");
				Rect r = GUILayoutUtility.GetRect(0f, 0f);
				r.x += 74*guiScale;
				r.y -= 29*guiScale;
				r.width = 16*guiScale;
				r.height = 16*guiScale;
				if (guiScale == 1) {
					GUI.DrawTexture(r, shadowCrystalTexture16);
				}
				else if (guiScale == 2) {
					GUI.DrawTexture(r, shadowCrystalTexture32);
				}
				else if (guiScale == 4) {
					GUI.DrawTexture(r, shadowCrystalTexture64);
				}
			}
			GUILayout.EndVertical();
		}
		
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.Space(10 * guiScale);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("CANCEL")) {
			GameManager.PressedGUIButton();
			isShowingSaveSlot = false;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		GameManager.GUILayoutFullCenterEnd();
		
		DrawPlayerShadowCrystals();
	}
	
	/// <summary>
	/// Sets forceBuyCrystals before loading the Merchant scene.
	/// </summary>
	public void MerchantLinkOK() {
		GameManager.forceBuyCrystals = true;
		GameManager.LoadScene("Merchant");
	}
	
	public void MerchantLinkCancel() {
		
	}
	
	/// <summary>
	/// Top-right readout of crystals and gold, with a prompt below 50 or below 100 crystals; word
	/// wrap is turned off for the row and restored. An invisible button over the right half of the
	/// top 40 × guiScale pixels offers a trip to the Merchant.
	/// </summary>
	private void DrawPlayerShadowCrystals() {
		GameManager.GetGUISkin();
		int guiScale = GameManager.GetGUIScale();
		
		bool oldWordWrap = GUI.skin.label.wordWrap;
		GUI.skin.label.wordWrap = false;
		
		GUILayout.BeginArea(GameManager.GetScreenRect());
		GUILayout.Space(2 * guiScale);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GameManager.GetPlayerShadowCrystals() < 50) {
			GUILayout.Label("Get more crystals!");
			GUILayout.Space(10 * guiScale);
		}
		else if (GameManager.GetPlayerShadowCrystals() < 100) {
			GUILayout.Label("Earn free crystals!");
			GUILayout.Space(10 * guiScale);
		}
		GUILayout.Label(string.Empty + GameManager.GetPlayerShadowCrystals());
		if (guiScale == 1) {
			GUILayout.Label(shadowCrystalTexture16, GUILayout.Width(16*guiScale), GUILayout.Height(16*guiScale));
		}
		else if (guiScale == 2) {
			GUILayout.Label(shadowCrystalTexture32, GUILayout.Width(16*guiScale), GUILayout.Height(16*guiScale));
		}
		else if (guiScale == 4) {
			GUILayout.Label(shadowCrystalTexture64, GUILayout.Width(16*guiScale), GUILayout.Height(16*guiScale));
		}
		GUILayout.Space(10 * guiScale);
		GUILayout.Label(string.Empty + GameManager.GetPlayerMoney());
		GUILayout.Label(goldTexture, GUILayout.Width(16*guiScale), GUILayout.Height(16*guiScale));
		GUILayout.EndHorizontal();
		
		GUILayout.EndArea();
		GUI.skin.label.wordWrap = oldWordWrap;

		GameManager.GetNewGUISkin();
		
		if (GUI.Button(new Rect(Screen.width/2,0,Screen.width/2,40 * guiScale), string.Empty, "blank")) {
			HeaderMenu.ShowMessageOKCancel("Visit the Merchant to get more crystals?", MerchantLinkOK, MerchantLinkCancel);
		}
	}
	
	/// <summary>
	/// Rebuilds the deck from savedDecks[hero][slot - 1], so slot 1 is index 0. The library is
	/// first rebuilt with unusable cards shown so every owned copy is present for the Quantity
	/// checks, each saved number is moved from library to deck if found, and the library is then
	/// rebuilt with the normal filters.
	/// </summary>
	private IEnumerator LoadSavedDeck(int hero, int slot) {
		// loadingCountdown is set and one frame yielded before the work; it is set back to 0 at
		// the end.
		HeaderMenu.loadingCountdown = 2;
		yield return 0;
		
		ResetLibrary(false);
		hideUnusable = false;
		RebuildLibrary(false);
		
		string[] newCardsArray = savedDecks[hero][slot - 1].Split(',');
		bool cardNotFound = false;
		// The hero is handled first so CheckCard has a hero at index 0 for the final rebuild; a
		// missing card is skipped and flagged.
		int cardNumber = int.Parse(newCardsArray[0]);
		if (libraryCards.Quantity(cardNumber) != 0) {
			deckCards.AddCard(cardNumber, true, false);
			libraryCards.RemoveCard(cardNumber, false);
		}
		else {
			cardNotFound = true;
		}
		for (int cardI=1; cardI<newCardsArray.Length; cardI++) {
			cardNumber = int.Parse(newCardsArray[cardI]);
			if (libraryCards.Quantity(cardNumber) == 0) {
				cardNotFound = true;
			}
			else {
				deckCards.AddCard(cardNumber, true, false);
				libraryCards.RemoveCard(cardNumber, false);
			}
		}

		hideUnusable = true;
		type = TypeSearch.all;
		RebuildLibrary(false);
		
		deckCards.UpdatePositions(0);
		deckCards.UpdateQuantities();
		libraryCards.UpdatePositions(0);
		libraryCards.UpdateQuantities();
		
		isShowingLoad = false;
		if (cardNotFound) {
			string msg = "One or more cards were missing from your library. Please verify your deck and save it again to make it active.";
			HeaderMenu.ShowMessageOK(msg, OnOK);
		}
		else {
			// A complete load is saved back to the same slot; a partial one is only reported.
			GameManager.SetPlayerDeck(deckCards.GetCards(), slot, OnOK);
		}
		
		HeaderMenu.loadingCountdown = 0;
	}

	/// <summary>
	/// Keeps only space, underscore, ASCII digits and ASCII letters, in their order; for example
	/// "Deck-1!" becomes "Deck1". The allowed set is rebuilt on each call and each character is
	/// looked up as a one-character string.
	/// </summary>
	public string GetValidString(string stringInput) {
		string valid = string.Empty;
		List<string> validStrings = new List<string>();
		validStrings.Add(char.ConvertFromUtf32( 32));
		validStrings.Add(char.ConvertFromUtf32( 95));
		for (int i=48; i<=57; i++) {
			validStrings.Add(char.ConvertFromUtf32( i));
		}
		for (int i=65; i<=90; i++) {
			validStrings.Add(char.ConvertFromUtf32( i));
		}
		for (int i=97; i<=122; i++) {
			validStrings.Add(char.ConvertFromUtf32( i));
		}
		for (int i=0; i<stringInput.Length; i++) {
			if (validStrings.Contains(stringInput[i].ToString())) {
				valid += stringInput[i];
			}
		}
		return valid;
	}
	
	/// <summary>
	/// Hover popups appear only off mobile and when no drag, overlay or blocked state is active.
	/// Deck and library cards use different popup spots, and with an empty deck a non-hero library
	/// card gets no popup.
	/// </summary>
	public void OnMouseOver(GameObject card) {
		// Ignore mobile devices
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || GameManager.isCardDraging) {
			return;
		}
		
		if (blockedInput || isShowingLoad || isShowingLoadSlot || isShowingSaveSlot) {
			return;
		}
		
		// Hides the popup while the pointer is over a registered GUI button.
		if (GameManager.Instance.IsButtonTap(Input.mousePosition)) {
			Popup.Hide();
		}
		else {
			if (deckCards.objs.Contains(card)) {
				Popup.SetPopupLocation(new Vector3(0f, 82f, 15f));
			}
			else {
				if (deckCards.Count == 0) {
					int index = libraryCards.objs.IndexOf(card);
					int normalizedCardNumber = libraryCards.cardNumbers[index];
					CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(normalizedCardNumber);
					if (cardInfo.cardType != CardType.HERO) {
						// Don't show popup if this is the first card
						Popup.Hide();
						return;
					}
				}
				
				Popup.SetPopupLocation(new Vector3(-27f, 82f, 15f));
			}

			Popup.SetPopup(card.gameObject.GetComponent<BasicCard>().cardNumberAndSet);
		}
	}
	
	public void OnMouseOut(GameObject card) {
		Popup.Hide();
	}
	
	float topY = 2f;
	
	/// <summary>
	/// Records firstPosition and starts press tracking for Update, unless input is blocked, the
	/// card is moving or the filter list is open.
	/// </summary>
	public void OnMouseDown(GameObject card) {
		if (isShowingLoad || isShowingLoadSlot || isShowingSaveSlot) return;
		GameManager.isCardDraging = false;
		
		if (!blockedInput && !sTween.IsMoving(card) && !showComboxTypeSearch) {
			firstPosition = card.transform.localPosition;
			onPress = true;
			onPressTime = 0;
			dragCardTran = card.transform;
			
			Popup.Hide();
		}
		
		isDrugged = false;
	}
	
	/// <summary>
	/// A release where the card kept its x or its z counts as a click; any other counts as a drop.
	/// </summary>
	public void OnMouseUp(GameObject card) {
		if (isShowingLoad || isShowingLoadSlot || isShowingSaveSlot) return;
		
		onPress = false;
		GameManager.isCardDraging = false;
		
		if (!blockedInput) {
			lastPosition = card.transform.localPosition;
			if (lastPosition.x==firstPosition.x || lastPosition.z==firstPosition.z) { // Simple click
				isDrugged = false;
			}
			else {
				isDrugged = true;
			}
		}
		
		int cardNumberAndSet = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
		
		// A click on an idle card reparents it to the camera and tweens it to the close-up spot,
		// blocking input and all dragging until it is put back.
		if (!blockedInput && !isDrugged) {
			if (!sTween.IsMoving(card)) {
				firstPosition = card.transform.localPosition;
				card.transform.parent = Camera.main.transform;
				
				sTween.moveTo(card,0.5f,0,CameraControl.GetShowCardPos(null));
				blockedInput = true;
				clickedLastCard = card;
				
				card.GetComponent<UIDragCard>().enabled = false;
				DisableDragging();
			}
		}
		else if (blockedInput && clickedLastCard == card) {
			// Clicking the open card again returns it to its row and lays out both rows.
			if (!sTween.IsMoving(card)) {
				if (deckCards.objs.Contains(card)) {
					card.transform.parent = DeckTransform;
				}
				else {
					card.transform.parent = LibraryTransform;
				}
				clickedLastCard = null;
				blockedInput = false;
				deckCards.UpdatePositions(0.5f);
				libraryCards.UpdatePositions(0.5f);
				EnableDragging();
			}
		}
		else if (!blockedInput && isDrugged) {
			// A drop with local z between -90 and -20 counts as over the deck and adds a usable
			// library card; a drop anywhere else removes a deck card. Every other case only lays
			// the rows out again.
			if (lastPosition.z>-90f && lastPosition.z<-20f) {
				if (libraryCards.objs.Contains(card) && CheckCard(cardNumberAndSet)) {
					AddCardToDeck(cardNumberAndSet);
				}
				else {
					// Update the positions anyway
					deckCards.UpdatePositions(0.5f);
					libraryCards.UpdatePositions(0.5f);
				}
			}
			else {
				if (deckCards.objs.Contains(card)) {
					RemoveCardFromDeck(cardNumberAndSet, true, false);
				}
				else {
					// Update the positions anyway
					deckCards.UpdatePositions(0.5f);
					libraryCards.UpdatePositions(0.5f);
				}
			}
			
		}
		
		isDrugged = false;
	}
	
	/// <summary>
	/// Decides whether a card may enter the deck now. With an empty deck only heroes pass; once a
	/// hero is set, heroes pass only while unusable cards are shown, other cards fail at four
	/// copies or outside the type filter, and outside meltdown they must suit the hero at deck
	/// index 0.
	/// </summary>
	private bool CheckCard(int cardNumberAndSet) {
		CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumberAndSet);
		
		if (deckCards.Count == 0) {
			if (cardInfo.cardType == CardType.HERO) {
				return true;
			}
			else {
				return false;
			}
		}
		
		if (cardInfo.cardType == CardType.HERO) {
			if (hideUnusable) {
				return false;
			}
			return true;
		}
		
		int count = deckCards.NormalizedCount(cardNumberAndSet);
		if (count >= 4) {  // Can only add 4 cards
			return false;
		}
		
		if (!ShadowEraCard.filterCards(cardInfo.cardNumber, cardInfo.cardSet, type)) {
			return false;
		}
		
		if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown) {
			return true;
		}
		
		return ShadowEraCard.CheckCard(deckCards.cardNumbers[0], cardNumberAndSet);
	}
	
	void Update() {
		if (onPress) {
			onPressTime += Time.deltaTime;
			// Once the pressed card is 2 units or more from its start, it becomes the dragged card
			// and is tweened topY units toward the camera along its view axis.
			if (onPressTime > 0.01f && dragCardTran != null && Vector3.Distance(dragCardTran.localPosition, firstPosition) >= 2) {
				onPress = false;
				
				GameManager.isCardDraging = true;
				GameManager.cardDragingObj = dragCardTran.gameObject;
				
				// Move to up behavior
				Vector3 dir = Camera.main.transform.forward;
				sTween.moveBy(GameManager.cardDragingObj, 0.5f, 0, -dir.x * topY, -dir.y * topY, -dir.z * topY);
			}
		}
		
		// Unblocks input if the shown card was destroyed.
		if (blockedInput) {
			if (clickedLastCard == null || clickedLastCard.gameObject == null) {
				blockedInput = false;
				clickedLastCard = null;
			}
		}
		
		// In meltdown with a match id, the lobby is pinged every 30 seconds once Start has
		// finished.
		if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown && started) {
			double totalSeconds = (DateTime.Now - lastPingTime).TotalSeconds;
			if (GameManager.mid != 0 && totalSeconds > 30) {
				GameManager.LobbyPing();
				lastPingTime = DateTime.Now;
			}
		}
	}
	
	/// <summary>
	/// Toggles UIDragCard on every card object in both rows; the shown card's own component is
	/// switched off separately in OnMouseUp.
	/// </summary>
	void DisableDragging() {
		for (int i=0; i<deckCards.Count; i++) {
			deckCards.objs[i].GetComponent<UIDragCard>().enabled = false;
		}
		for (int i=0; i<libraryCards.Count; i++) {
			libraryCards.objs[i].GetComponent<UIDragCard>().enabled = false;
		}
	}
	
	void EnableDragging() {
		for (int i=0; i<deckCards.Count; i++) {
			deckCards.objs[i].GetComponent<UIDragCard>().enabled = true;
		}
		for (int i=0; i<libraryCards.Count; i++) {
			libraryCards.objs[i].GetComponent<UIDragCard>().enabled = true;
		}
	}
	
	/// <summary>
	/// Sums quantities of deck entries below 510000; entries at or above it do not count toward the
	/// 30-card minimum.
	/// </summary>
	int GetDeckCount() {
		int deckCount = 0;

		for (int i=0; i<deckCards.Count; i++) {
			if (deckCards.cardNumbers[i] < 510000) {
				deckCount += deckCards.quantities[i];
			}
		}
		
		return deckCount;
	}
	
	DateTime startTime;
	DateTime lastPingTime;
	bool started = false;
	
	/// <summary>
	/// Builds the deck string with the hero at index 0 once, then each other entry repeated by its
	/// quantity; hero 5 with two copies of 40 gives "5,40,40". The string then goes to a
	/// tournament, a new meltdown game or an existing one.
	/// </summary>
	IEnumerator StartJoinGame() {
		string deckString = string.Empty + deckCards.cardNumbers[0];

		for (int i=1; i<deckCards.Count; i++) {
			for (int j=0; j<deckCards.quantities[i]; j++) {
				deckString = deckString + "," + deckCards.cardNumbers[i];
			}
		}

		if (GameManager.tid > 0) {
			Debug.Log (GameManager.tid);
			Debug.Log ("StartJoinGame meltdown");
			yield return StartCoroutine(GetTourInfo());
			// The tournament reply's second line lists players split by '#', each starting with a
			// player id before ':'; the own index stays 0 if no id matches.
			string[] tourInfo = GameManager.Instance.postMessage.Split('\n');
			string[] playerInfo = tourInfo[1].Split('#');
			
			int ownIndex = 0;
			for (int i=0; i<playerInfo.Length; ++i) {
				string[] player = playerInfo[i].Split(':');
				if (player[0] == GameManager.Instance.playerId) {
					ownIndex = i;
					break;
				}
			}
			
			GameManager.ChooseTourDeck(GameManager.tid, ownIndex, deckString);
		}
		else if (GameManager.mid == 0) {
			GameManager.LobbyCreateMeltdownGame(deckString);
		}
		else {
			// For an existing game the deck is sent only when the game check does not redirect to
			// the Lobby scene.
			yield return StartCoroutine(GameManager.Instance.CheckExistGame(GameManager.mid));
			
			if (GameManager.nextSceneName != "Lobby") {
				GameManager.LobbySendDraftDeck(GameManager.mid, deckString);
			}
		}
	}
	
	/// <summary>
	/// Posts a newline-separated request for the game mode of GameManager.mid; this method does not
	/// read the reply itself.
	/// </summary>
	public IEnumerator GetGameMode() {
		string formData = "a=game_mode\n" +
						  "game_id=" + GameManager.mid + "\n";
		yield return StartCoroutine(GameManager.Instance.DoPost("lobby.php",formData));
	}
	
	public IEnumerator GetTourInfo() {
		string formData = string.Empty;
		
		formData += "a=get_tour_info\n" +
					"tour_id=" + GameManager.tid;
		
		yield return StartCoroutine(GameManager.Instance.DoPost("tournament.php",formData));
	}
	
	/// <summary>
	/// Posts the three pack counts separated by spaces and logs the reply; Start then parses
	/// postMessage as the meltdown library.
	/// </summary>
	public IEnumerator GetRandom4Packs() {
		string formData = string.Empty;
		formData += "random4packs=" + GameManager.sfPacks + " " + GameManager.dpPacks + " " + GameManager.cotcPacks + "\n";
		
		yield return StartCoroutine(GameManager.Instance.DoPost("iap.php",formData));
		
		// server result
		string serverResult = GameManager.Instance.postMessage;
		Debug.Log(serverResult);
	}
}
