/*
 * Runs a deck-building screen. The player's collection is held as a sorted list of distinct card
 * values with a parallel list of copy counts, and the deck is a list of card values. NGUI card
 * objects for the library strip and the deck strip are rebuilt from these lists. Start loads the
 * deck and library from GameManager, takes the deck's cards out of the library, then draws the
 * library and the deck on separate frames. Clicking a card enlarges it and locks scrolling and the
 * other cards until Add, Remove or a second click, and Update lifts the lock after a short delay.
 * Adding or removing a card moves one copy between the two lists, using CheckCard's rules, then
 * redraws or animates the strips. The static underscore methods pass calls from other scripts to
 * the cached instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DeckBuilderNGUI : MonoBehaviour {
	// Singleton
	private static DeckBuilderNGUI _instance = null;
	/// <summary>
	/// Reads the cached _instance directly, so it only works once Instance or Awake has set it.
	/// </summary>
	public static int _distancelb()
	{
		return _instance.distancelb;
	}
	/// <summary>
	/// Finds the scene object named "DeckBuilderNGUI" on first access, caches its component and
	/// runs Init; later accesses return the cached reference.
	/// </summary>
	public static DeckBuilderNGUI Instance {
		get {
			if (_instance == null) {
				GameObject ob = GameObject.Find("DeckBuilderNGUI");
				if (ob == null) {
					Debug.LogError("DeckBuilderNGUI object not found!");
				}
				_instance = ob.GetComponent<DeckBuilderNGUI>();
				_instance.Init();
			}
			return _instance;
		}
	}


	// variable
	private GameObject clickedLastCard;
	/// <summary>
	/// Anchors that a clicked card is parented under while it is enlarged; Start looks them up by
	/// name.
	/// </summary>
	private GameObject CardClickDeck;
	private GameObject CardClickLibrary;
	/// <summary>
	/// Local position and parent of the clicked card before it was enlarged; the second click in
	/// ClickCard puts the card back here.
	/// </summary>
	private Vector3 PosCardClick;
	private Transform ParentCardClick;
	/// <summary>
	/// Drag panel of the clicked card, saved so SetClickOtherCard can reattach it after setting it
	/// to null during the click.
	/// </summary>
	private UIDraggablePanel draggablePanel ;


	/// <summary>
	/// Used as the sort-key multiplier in BuildLibrary, as the start of the third icon row in
	/// localPositionIconButton and as a GUI spacing factor.
	/// </summary>
	private const int MAX_CARD_PER_PAGE = 10;
	private Camera cameraDeck;
	private Camera cameraLibrary;
	public GameObject listCard1Panel;
	public GameObject listCard2Panel;
	public GameObject listDeckPanel;
	public GameObject scrollLisbrary;
	public GameObject scrollDeck;
	public GameObject panelDeck;
	public GameObject panelLibrary;
	public GameObject textureBackground;
	public UILabel numberCardLabel;
	private bool initialized = false;
	/// <summary>
	/// Horizontal spacing of library cards: the n-th drawn card sits at x = distancelb * n, so the
	/// third card (n = 2) is at 248.
	/// </summary>
	public int distancelb = 124;
	
	/// <summary>
	/// Library objects in drawn order, and deck objects in deck order; both are destroyed and
	/// refilled by DrawCards and DrawDeck.
	/// </summary>
	private List<GameObject> cards = new List<GameObject>();
	private List<GameObject> deckCards = new List<GameObject>();
	
	/// <summary>
	/// Every entry is a distinct card value, and its copy count sits at the same index in numCards,
	/// so both lists must always be changed together.
	/// </summary>
	private List<int> library = new List<int>(); // The entire card library a player collected.
	private List<int> numCards = new List<int>(); // The number of copies of each card in the library.
	private List<int> deck = new List<int>(); // This is the players deck while building.
	
	/// <summary>
	/// When true, DrawCards skips cards that CheckCard rejects and CheckCard rejects heroes once a
	/// deck exists; it also decides whether the type filter is moved off screen.
	/// </summary>
	private bool hideUnusable = true;
	private Vector3 clickOffset;
	private GameObject emptyDeck;
	
	// Filters
	public Texture2D[] heroIcons;
	public Texture2D[] extraDeckIcons;
	public Texture2D classOn;
	
	private bool isShowingLoad = false;
	private bool showComboxTypeSearch = false;
	private List<GameObject> iconButtons = new List<GameObject>(); // Icon load deck
	
	private TypeSearch type;
	
	/// <summary>
	/// Set by the immediate-mode buttons while a message or save is pending; OnOK clears it.
	/// </summary>
	private bool blockedInput = false;
	
	/// <summary>
	/// True while a card is enlarged; Update skips its scroll bar correction during that time.
	/// </summary>
	public static bool _CardIsMoving;
	
	/// <summary>
	/// Passed to DrawDeck, which builds the deck the same way for every value.
	/// </summary>
	public enum DrawType
	{
		Zero,
		Default,
		RemoveFromDeck,
		AddToDeck
	}
	
	/// <summary>
	/// Going through Instance makes sure _instance is set during Awake, and the static wrappers
	/// depend on that.
	/// </summary>
	void Awake()
	{
		Instance.Init();
	}
	
	void Init()
	{
		// Both the Instance getter and Awake call Init, so the flag makes it run only once.
		if (initialized)
			return;
		
		initialized = true;

        Debug.Log("DeckBuilderNGUI Init()");
		textureBackground = GameObject.Find ("TextureBackground");
		// Scales the background to the screen size in pixels; Start repeats this after the scene
		// objects are looked up.
		textureBackground.transform.localScale = new Vector3(Screen.width,Screen.height,1f);
	}
	
	/// <summary>
	/// Original local positions of PanelButton, RemoveButton and TypeSearchCombobox, keyed by
	/// object name and stored the first time each is moved away; the matching Show methods read
	/// them back.
	/// </summary>
	private Hashtable originalPos = new Hashtable();
	// Use this for initialization
	public IEnumerator Start () {
		// In the editor, when no card bundle is loaded yet, loads it from the project's
		// AssetBundles folder through the cache and waits for the download before going on.
		if (Application.isEditor && GameManager.cardAssetBundle == null)
		{
			string cardsUrl = "file://" + Application.dataPath + "/AssetBundles/cards.unity3d";
			WWW cardBundleLoad = WWW.LoadFromCacheOrDownload(cardsUrl, BuildConfig.resourcesVersion);
			yield return cardBundleLoad;
			GameManager.cardAssetBundle = cardBundleLoad.assetBundle;
		}

		panelDeck = GameObject.Find("PanelDeck");
		panelLibrary = GameObject.Find ("PanelLibrary");
		
		AudioManager am = AudioManager.Instance;
		am.ClearPlayList();
		am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();
		
		// A fresh list, so edits made while building do not change GameManager's copy until a
		// save.
		deck = new List<int>(GameManager.GetPlayerDeck());
		
        List<int> startingLibrary = new List<int>(GameManager.GetPlayerLibrary());
	 
		
        // List.Remove drops one occurrence per deck entry: with library [5,5,5] and deck [5], two
        // copies stay available.
        for(int i = 0; i < deck.Count; i++)
		{
			startingLibrary.Remove(deck[i]);
		}
		numberCardLabel = GameObject.Find ("NumberCardLabel").GetComponent<UILabel>();
		BuildLibrary(startingLibrary);
		
		// The library and the deck are drawn on separate frames.
		yield return 0;
		DrawCards(false);
		
		yield return 0;
		DrawDeck (DrawType.Default);
	
		// Hide the header menu when making the deck.
		HeaderMenu.Instance.HideHeader();
		
		GameManager.screenManagerObject = gameObject;

        // With no saved deck, rebuilds the library from every owned card and draws the placeholder
        // deck.
        if (deck.Count == 0)
        {
            this.ResetLibrary();
            DrawDeck(DrawType.Zero);
            DrawCards(false);
        }
		_CardIsMoving = false ;
		cameraDeck = GameObject.Find("CameraDeck").GetComponent<Camera>();
		cameraLibrary = GameObject.Find("CameraLibrary").GetComponent<Camera>();
		CardClickDeck = GameObject.Find("CardClickDeck");
		CardClickLibrary = GameObject.Find("CardClickLibrary");
		textureBackground = GameObject.Find ("TextureBackground");
		textureBackground.transform.localScale = new Vector3(Screen.width,Screen.height,1f);
		// Both colliders start disabled here.
		GameObject.Find("LibraryColider").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("DeckColider").GetComponent<BoxCollider>().enabled = false;
		type = TypeSearch.all ;
	}
	
	/// <summary>
	/// Bar sizes recorded at the last redraw; Update puts them back when NGUI changes them.
	/// </summary>
	private float LibrarySizeScrollBar;
	public float scrollvalue;
	private UIScrollBar uiScrollLb;
	private bool isfixuiScrollBar = true;
	private float deckSizeScrollBar;
	private UIScrollBar uiScrollDeck;
	private bool isfixDeckUIScrollBar = true;
	
	/// <summary>
	/// At either end of a scroll bar, if its size has drifted from the recorded value, Update
	/// restores the size and centres short lists (under 4 library cards or under 5 deck cards) at
	/// 0.5. It also runs the click-release timer, refreshes the card count label, and turns library
	/// colliders off while the type popup is open.
	/// </summary>
	void Update () {
		if (uiScrollLb != null && isfixuiScrollBar && !_CardIsMoving)
		{
			if (uiScrollLb.scrollValue == 1f || uiScrollLb.scrollValue == 0f)
			{
				if (uiScrollLb.barSize != LibrarySizeScrollBar)
				{
					uiScrollLb.barSize = LibrarySizeScrollBar ;
					if (cards.Count < 4)
					{
						uiScrollLb.scrollValue = 0.5f;
                        
					}
				}
			}
		}
		if (uiScrollDeck != null && isfixDeckUIScrollBar && !_CardIsMoving)
		{
			if (uiScrollDeck.scrollValue == 1f || uiScrollDeck.scrollValue == 0f)
			{
				if (uiScrollDeck.barSize != deckSizeScrollBar)
				{
					uiScrollDeck.barSize = deckSizeScrollBar ;
					if (deck.Count < 5)
					{
						uiScrollDeck.scrollValue = 0.5f;
					}
				}
			}
		}
		DelaySetClick();
        numberCardLabel.text = GetDeckCount() + " CARDS";
		// While the popup list is open, library card colliders are off so clicks reach the list;
		// fixColliderLybrary only acts when the state changes.
		if (GameObject.Find("TypeSearchCombobox").GetComponent<UIPopupList>().isOpen)
		{
			fixColliderLybrary(true);
		}
		else
		{
			fixColliderLybrary(false);
		}
	}

	private float countClick = 0f;
	public bool clicked = false;
	private bool runResetClick = false;
	/// <summary>
	/// After the second click in ClickCard sets runResetClick, adds up frame time and, past 0.7
	/// seconds, clears clicked and unlocks the other cards. The counter resets on any frame where
	/// either flag is false, so the delay always starts from zero.
	/// </summary>
	private void DelaySetClick()
	{
		if (clicked && runResetClick)
		{
			countClick += Time.deltaTime;
			if (countClick > .7f)
			{
				countClick = 0f;
				clicked = false;
				runResetClick = false;
				SetClickOtherCard();
			}
		}
		else
			countClick = 0f;
	}

	/// <summary>
	/// Destroys and rebuilds every library card object. With fixScrollValue true the scroll bar
	/// returns to the saved scrollvalue, otherwise it moves near the start at 0.005. The bar size
	/// is raised by 0.01 and recorded so Update keeps it.
	/// </summary>
	private void DrawCards(bool fixScrollValue)
	{ 
		isfixuiScrollBar = false;	
		uiScrollLb = scrollLisbrary.GetComponent<UIScrollBar>();
		if (fixScrollValue)
			uiScrollLb.scrollValue = scrollvalue ;
		else 
			uiScrollLb.scrollValue = 0.005f ;
		uiScrollLb.barSize = uiScrollLb.barSize+0.01f;
		LibrarySizeScrollBar  = uiScrollLb.barSize;
		isfixuiScrollBar = true;

		for (int i = 0; i < cards.Count; i++)
		{
			Destroy(cards[i]);
		}
		cards.Clear();
		
		// libraryIndex carries over between outer passes: each pass resumes the inner loop where
		// the last one stopped and draws at most one card, so every entry is visited once. With
		// three entries and entry 1 hidden, pass 1 draws 0, pass 2 skips 1 and draws 2, and pass 3
		// finds nothing.
		int libraryIndex = 0; /* For loop do not improve */
		int drawed = 0;
		for (int card = 1; card <= library.Count; card++)
		{
			for(; libraryIndex < library.Count; libraryIndex++)
			{
				bool isUsable = false;
				if (CheckCard(library[libraryIndex]))
				{
					isUsable = true;
				}
				// When the deck is empty, values up to 20 count as usable as well.
				if (library[libraryIndex] <= 20 && deck.Count == 0)
				{
					isUsable = true;
				}
				
				if (!isUsable && hideUnusable)
					continue;
				else
				{
					int numInLibrary = numCards[libraryIndex];
					
					
					// Create and load the NGUI card.
					GameObject newCard = (GameObject)Instantiate(Resources.Load("BasicCard"));
					newCard.AddComponent<DragDropItemDeckBuilderNGUI>();
					newCard.transform.parent = listCard1Panel.transform;

					BasicCard newBasicCard = newCard.GetComponent<BasicCard>();
					newBasicCard.SetCard(library[libraryIndex]);
					newCard.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(90, 180, 0)); 
					newCard.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
					// drawed counts only drawn cards, so hidden cards leave no gap in the row.
					newCard.gameObject.transform.localPosition = new Vector3(distancelb * drawed, 0, 0);
					drawed++;
					DrawNumberOfCard(newCard, numInLibrary);
					
					
					Transform CardFront = newCard.gameObject.transform.Find("Card Front") ;
					// Unusable cards shown while hideUnusable is off are tinted blue-grey, (80,
					// 80, 180)/255.
					if (CardFront && !isUsable)
					{
						CardFront.renderer.material.color = new Color((80f/255f), (80f/255f), (180f/255f),1);
					}
					
					// Pop the card into the array.
					UIDragPanelContents UIPanelContents = newCard.AddComponent<UIDragPanelContents>();
					UIPanelContents.draggablePanel = GameObject.Find ("ListCard1").GetComponent<UIDraggablePanel>();
					cards.Add(newCard);		
					libraryIndex++;
					break;
					
				}
			}
		}
		listCard1Panel.GetComponent<UIGrid>().Reposition();
	}
	
	/**
	 * Generates a sorted library.
	 */
	public void BuildLibrary(List<int> cards)
	{
		List<int> cardList = new List<int>();
		// Sort all the cards
		for(int i = 0; i < cards.Count; i++)
		{
			bool insterted = false;
			CardNumberInfo newInfo = ShadowEraCard.GetCardInfo(cards[i]);
			int newCN = newInfo.cardNumber*MAX_CARD_PER_PAGE;
			if (newInfo.cardFlag == CardFlag.Foil)
				newCN--;
			if (newInfo.cardSet == CardSet.Expansion)
				newCN += 10000;
			for (int j = 0; j < cardList.Count ; j++)
			{
				CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardList[j]);
				int CN = cardInfo.cardNumber*MAX_CARD_PER_PAGE;
				if (cardInfo.cardFlag == CardFlag.Foil)
					CN--;
				if (cardInfo.cardSet == CardSet.Expansion)
					CN+= 10000;
				if (CN > newCN)
				{
					cardList.Insert(j, cards[i]);
					insterted = true;
					break;
				}
			}
			if (!insterted)
				cardList.Add(cards[i]);
		}
		
		library.Clear();
		numCards.Clear();
		// Collapses runs of equal values into one library entry and a count, e.g. [12,12,40]
		// becomes library [12,40] with numCards [2,1].
		while (cardList.Count > 0)
		{
			int cardNumber = cardList[0];
			library.Add (cardNumber);
			numCards.Add (cardList.FindAll(obj => (obj == cardNumber)).Count);
			cardList.RemoveAll(obj => (obj == cardNumber));
		}
	}
	
	/// <summary>
	/// Empties the deck and makes every owned copy available again; callers redraw afterwards.
	/// </summary>
	public void ResetLibrary()
	{ 
		deck.Clear();
		BuildLibrary(GameManager.GetPlayerLibrary());
	}
	
	// Draw the number for how many in the library on the card.
	private void DrawNumberOfCard(GameObject card, int number)
	{
		if (number == 0)
			return;
		
		if (number >999)
			number = 999;
		
		Vector3 position = card.transform.localPosition;
		position = new Vector3(-12f, 0.5f, -17);
		
		GameObject newNumOfCard = (GameObject)Instantiate(Resources.Load("HealNumber"), position, card.transform.rotation);
		newNumOfCard.name = "NumberOfCard";
		newNumOfCard.transform.parent = card.transform;
		newNumOfCard.transform.localScale = new Vector3(1f, 1f, 1f);
		newNumOfCard.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
		newNumOfCard.transform.localPosition = position;
		
		
		ShadowEraCard.SetNumber(newNumOfCard, number);
	}
	
	/// <summary>
	/// Shows 1 when the card's value is no longer in the library. It expects the card to already
	/// carry a "NumberOfCard" child.
	/// </summary>
	private void UpdateDrawNumberOfCard(GameObject card)
	{
		// Find and update the number of the card.
		int cardNumberAndSet = card.GetComponent<BasicCard>().cardNumberAndSet;
		int index = 0;
		int numInLibrary = 1;
		for (; index < library.Count; index++)
		{
			if (cardNumberAndSet == library[index])
			{
				numInLibrary = numCards[index];
				break;
			}
		}
		GameObject numOfCard = card.gameObject.transform.FindChild("NumberOfCard").gameObject;
		ShadowEraCard.SetNumber(numOfCard, numInLibrary);
	}
	
	/// <summary>
	/// Destroys the deck objects and sorts the deck in ascending order, then places card i at x =
	/// 150 * i, so the fourth card sits at 450. The placeholder is destroyed only when deckCards is
	/// empty, which is when the last draw made one.
	/// </summary>
	private void DrawDeck(DrawType dType)
	{
		isfixDeckUIScrollBar = false;	
		uiScrollDeck = scrollDeck.GetComponent<UIScrollBar>();
		uiScrollDeck.scrollValue = 0.005f ;
		uiScrollDeck.barSize = uiScrollDeck.barSize;
		deckSizeScrollBar = uiScrollDeck.barSize;
		isfixDeckUIScrollBar = true;
		for (int i = 0; i < deckCards.Count; i++)
		{
			Destroy(deckCards[i]);
		}
		if (deckCards.Count == 0)
		{
			Destroy(emptyDeck);
		}
		deckCards.Clear();

		// Spacing stays 6 until the integer half of the deck times 6 exceeds 90, which starts at
		// 32 cards; after that it is 90 divided by half the count, e.g. 40 cards give 4.5.
		float cardOffset = 6;
	   
	  
        
			if ((deck.Count / 2) * cardOffset > 90)
			{
				cardOffset = 90 / (deck.Count / 2f);
			}
		// Sorting keeps deck in the same order as deckCards, so an index in one matches the other.
		deck.Sort();
		for (int i = 0; i < deck.Count; i++)
		{	
			GameObject newCard = (GameObject)Instantiate(Resources.Load("BasicCard"));
			DragDropItemDeckBuilderNGUI DragDropItem = newCard.AddComponent<DragDropItemDeckBuilderNGUI>();
			DragDropItem.inDeck = true;
			newCard.transform.parent = listDeckPanel.transform;

			BasicCard newBasicCard = newCard.GetComponent<BasicCard>();
			newCard.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(90, 180, 0)); 
			newCard.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			newCard.gameObject.transform.localPosition = new Vector3 (150 * (i), 0, 0);
			UIDragPanelContents UIPanelContents = newCard.AddComponent<UIDragPanelContents>();
			UIPanelContents.draggablePanel = GameObject.Find ("Deck").GetComponent<UIDraggablePanel>();;
			newBasicCard.SetCard(deck[i]);
			deckCards.Add(newCard);
		}
		
		// Need to have a placeholder card if the deck is empty because our scrolling view will break if it has a single child with no collider.
		if (deck.Count == 0)
		{
			GameObject newCard = (GameObject)Instantiate(Resources.Load("BasicCard"));
			DragDropItemDeckBuilderNGUI DragDropItem = newCard.AddComponent<DragDropItemDeckBuilderNGUI>();
			DragDropItem.inDeck = true;
			newCard.transform.parent = listDeckPanel.transform;
			
			BasicCard newBasicCard = newCard.GetComponent<BasicCard>();
			newCard.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(90, 180, 0)); 
			newCard.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			newCard.gameObject.transform.localPosition = new Vector3 (Screen.width/2 - 30, 0, 0);
			UIDragPanelContents UIPanelContents = newCard.AddComponent<UIDragPanelContents>();
			UIPanelContents.draggablePanel = GameObject.Find ("Deck").GetComponent<UIDraggablePanel>();;
			// The placeholder is drawn with value 0 and kept in emptyDeck rather than deckCards,
			// so counts and collider loops leave it out.
			newBasicCard.SetCard(0);
			emptyDeck = newCard;
		}
		listDeckPanel.GetComponent<UIGrid>().Reposition();
	}

    public static void _ShowButtonGroup()
    {
        _instance.ShowButtonGroup();
    }
	/// <summary>
	/// Reads the position stored by HideButtonGroup, so HideButtonGroup must have run first.
	/// </summary>
	void ShowButtonGroup()
	{
		Vector3 position = (Vector3)originalPos["PanelButton"];
		GameObject.Find("PanelButton").transform.localPosition = position;
	}

    public static void _HideButtonGroup()
    {
        _instance.HideButtonGroup();
    }
	/// <summary>
	/// Stores the panel's position only the first time, then parks it off screen at y 2500.
	/// </summary>
	void HideButtonGroup()
	{
		Transform TranObj = GameObject.Find("PanelButton").transform;
		if(!originalPos.Contains("PanelButton")){
			originalPos.Add("PanelButton", TranObj.localPosition);
		}
		TranObj.localPosition = new Vector3(0, 2500, 0);
	}
	
	public static void _fixotherCard(GameObject DraCard ,bool fixValue)
	{
		_instance.fixotherCard(DraCard,fixValue);
	}
	/// <summary>
	/// With true, disables the collider of every library and deck card except DraCard; with false,
	/// turns them back on.
	/// </summary>
	public void fixotherCard(GameObject DraCard ,bool fixValue)
	{
		foreach(GameObject item in cards)
		{
			if (item != DraCard)
				item.collider.enabled = !fixValue;
		}
		foreach(GameObject item in deckCards)
		{
			if (item != DraCard)
				item.collider.enabled = !fixValue;
		}
	}
	
	public static void _fixotherCard(bool fixValue)
	{
		_instance.fixotherCard(fixValue);
	}
	/// <summary>
	/// Same as above but for every card; the load overlay uses it.
	/// </summary>
	public void fixotherCard(bool fixValue)
	{	
		foreach(GameObject item in cards)
		{
			item.collider.enabled = !fixValue;
		}
		foreach(GameObject item in deckCards)
		{
			item.collider.enabled = !fixValue;
		}
	}

	private bool fixColLybraryValue = false ;
	/// <summary>
	/// Remembers the last value so the collider loop runs only on a change, because Update calls
	/// this every frame.
	/// </summary>
	public void fixColliderLybrary(bool fixValue)
	{
		if (fixValue == fixColLybraryValue )
			return ;
		foreach(GameObject item in cards)
		{
			item.collider.enabled = !fixValue;
		}

		fixColLybraryValue = fixValue;
	}
	// Has the player elect to show or hide unusable cards.
	public void HideUnusableCheckbox()
	{
		hideUnusable = !hideUnusable;

		// The filter is moved only when a deck exists; the library is redrawn in either case.
		if ( deck.Count > 0 )
		{
			if ( hideUnusable )
				ShowFilter();
			else
				HideFilter();
		}
		DrawCards(false);
	}
	
	// User pressed save.
	public void SaveButton()
	{
		Debug.Log(clicked);
		if (clicked)
			return;
		if (deck.Count < 30)
		{
			HeaderMenu.ShowMessageOK( "The deck must contain a minimum of 30 cards.", OnOK);
		}
		else
		{
			GameManager.SetPlayerDeck(deck, GameManager.deckID,OnOK);
		}
	}
	
	// User pressed load.
	public void LoadButton()
	{
		Debug.Log(clicked);
		if (clicked)
			return;
		GameManager.LoadDeck();
		StartCoroutine(_Loadding());
	}
	
	/// <summary>
	/// Checks every 0.01 seconds and keeps waiting for as long as savedDecks stays empty, then
	/// opens the hero picker.
	/// </summary>
	IEnumerator _Loadding()
	{
		while (GameManager.savedDecks.Count <= 0)
		{
			yield return new WaitForSeconds(.01f);
		}
		ShowingLoading();
	}
	/// <summary>
	/// Lays icons out five per row, 125 apart across and 120 apart down. For example, index 7 is in
	/// the second row at (250, -120, -10).
	/// </summary>
	UnityEngine.Vector3 localPositionIconButton(int index)
	{
		float X = 0;
		float Y = 0;
		float Z = -10;
		float DistanceX = 125;
		float DistanceY = 120;
		if (index <= 4)
		{
			X = index * DistanceX;
		}
		else if (index <= 9)
		{
			X = (index-5) * DistanceX;
			Y = -DistanceY;
		}
		else if (index <= 14)
		{
			X = (index-MAX_CARD_PER_PAGE) * DistanceX;
			Y = -DistanceY*2;
		}
		else
		{
			X = (index-15) * DistanceX;
			Y = -DistanceY*3;
		}
		return new UnityEngine.Vector3(X,Y,Z);
	}
	/// <summary>
	/// index is 1-based: the name uses index + 1, the sprite uses index and the grid slot uses
	/// index - 1. foundI is the saved-deck index the icon's handler loads. When active is false the
	/// collider and the button are disabled.
	/// </summary>
	void drawIcon(int index, bool active, int foundI)
	{
		GameObject newIconButton = (GameObject)Instantiate(Resources.Load("IconButton"));
		newIconButton.name = "Hero" + (index + 1) ;
		newIconButton.transform.parent = GameObject.Find("ListIcon").transform;
		newIconButton.GetComponentInChildren<UISprite>().spriteName = "hero" + index ;
		newIconButton.transform.localPosition = localPositionIconButton(index-1);
		newIconButton.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0)); 
		newIconButton.gameObject.transform.localScale = new Vector3(110f,106f, 1f);
		newIconButton.gameObject.AddComponent<LoadingDeckBuilderNGUI>();
		newIconButton.GetComponent<LoadingDeckBuilderNGUI>().foundI = foundI ;
		newIconButton.GetComponent<BoxCollider>().enabled =active;
		newIconButton.GetComponent<UIButton>().isEnabled = active;
		if (active)
			newIconButton.GetComponent<TweenColor>().to = new Color(255,255,255);
		iconButtons.Add(newIconButton);
	}
	
	/// <summary>
	/// Destroys the old icons, locks every card and brings the overlay forward at camera depth 100.
	/// For each hero value 1 to 20, the first saved deck string that starts with "i," or
	/// "(i+1000)," enables the icon, e.g. "3,..." or "1003,..." for hero 3.
	/// </summary>
	void ShowingLoading()
	{
		// Destroy All before
		foreach ( GameObject item in iconButtons)
			Destroy(item);
		iconButtons.Clear();
		
		fixotherCard(true);
		GameObject.Find("LoadingShow").transform.localPosition = new Vector3(0,0,-200);
		GameObject.Find("CameraShowingLoading").GetComponent<Camera>().depth = 100;

		for (int i = 1; i <= 20;i++)
		{
			bool active = false ;
			int foundI = 0;
			for (int j = 0; j < GameManager.savedDecks.Count; j++)
			{
				if (GameManager.savedDecks[j].StartsWith(""+i+"," ) || GameManager.savedDecks[j].StartsWith(""+(i+1000)+","))
				{
					active = true ;
					foundI = j;
					break;
				}
			}
			
			drawIcon(i,active,foundI);
		}
	}

	/// <summary>
	/// Reverses ShowingLoading: parks the overlay, lowers its camera to depth 3 and unlocks the
	/// cards.
	/// </summary>
	public void HidingLoading()
	{
		GameObject.Find("LoadingShow").transform.localPosition = new Vector3(0,-2000,0);
		GameObject.Find("CameraShowingLoading").GetComponent<Camera>().depth = 3;
		fixotherCard(false);
	}

	public static void _HeroIconButton(int foundI)
	{
		_instance.Loading(foundI);
	}

	/// <summary>
	/// Resets the library and then splits the chosen deck string on commas. Each value found in the
	/// library moves one copy from the library to the deck, and any value not found sets
	/// movedCards. After redrawing, the deck is saved only when every value was found; otherwise
	/// the player is told to check the deck.
	/// </summary>
	void Loading(int foundI )
	{
		HidingLoading();
		// Reset library
		ResetLibrary();
		// Clear current deck
		deck.Clear();
		// Load selected deck string and separate it
		string[] results = GameManager.savedDecks[foundI].Split(','); // first one should always be a hero
		bool movedCards = false;
		// Figure out the deck list.
		for (int j = 0; j < results.Length; j++)
		{
			
			// check if the library contains the card
			int cardFound = int.Parse(results[j]);
			if (!library.Contains(cardFound))
			{
				movedCards = true;
				// Card doesn't exist anymore, it was traded or sold?
				// DON'T just display the message over and over...
			}
			else
			{
				deck.Add(cardFound);
		
				// check if it's the last copy of this card and remove it if so
				if (numCards[library.IndexOf(cardFound)] > 1)
				{
					numCards[library.IndexOf(cardFound)]--;
				}
				else
				{
					int totalCardIndex = library.IndexOf(cardFound);
					numCards.RemoveAt(totalCardIndex);
					library.RemoveAt(totalCardIndex);
				}
			}
			
		}
		DrawDeck(DrawType.Default);
		// Just redraw all the cards instead.
		DrawCards(false);

		if (movedCards)
		{
			string message = "One or more cards were missing from your library. Please verify your deck and save it again to make it active.";
			HeaderMenu.ShowMessageOK(message, OnOK);
		}
		else
		{
			GameManager.SetPlayerDeck(deck, GameManager.deckID,OnOK);
		}
	}
	
	// The player has clicked reset.
	public void ClearButton()
	{
		if (clicked)
			return;
		ResetLibrary();
		DrawDeck(DrawType.Default);
		DrawCards(false);
		
	}
	
	/// <summary>
	/// Restores the button group and filter, slides the remove button back and calls doHit on the
	/// clicked card. It then clears clicked at once, skipping the delayed release, and drops the
	/// deck camera back to depth 2. clickedLastCard must be set.
	/// </summary>
	public void RemoveButton()
	{
		ShowButtonGroup();
		if (hideUnusable)
		{
			ShowFilter();
		}
		HideRemoveButton();
		DragDropItemDeckBuilderNGUI	DragDropItem = clickedLastCard.GetComponent<DragDropItemDeckBuilderNGUI>();
		DragDropItem.doHit();	
		clicked= false;
		SetClickOtherCard();
		cameraDeck.depth = 2;
	}

	/// <summary>
	/// Works like RemoveButton, for a card in the library strip, using the library camera.
	/// </summary>
	public void AddButton()
	{
		ShowButtonGroup();
		if (hideUnusable)
		{
			ShowFilter();
		}
		HideAddButton();
		DragDropItemDeckBuilderNGUI	DragDropItem = clickedLastCard.GetComponent<DragDropItemDeckBuilderNGUI>();
		DragDropItem.doHit();	
		clicked= false;
		SetClickOtherCard();
		cameraLibrary.depth = 2;
	}
	/// <summary>
	/// Does nothing until a card has been clicked. While clicked, both panels stop scrolling (wheel
	/// factor 0, component disabled), the clicked card is detached from its panel, and the other
	/// cards lose their colliders. Otherwise it restores wheel factor 10 and the saved panel. Drag
	/// contents are switched on every card, including the clicked one.
	/// </summary>
	private void SetClickOtherCard()
	{
		if (!clickedLastCard)
			return;
		if (clicked)
		{
			panelDeck.GetComponent<UIDraggablePanel>().scrollWheelFactor = 0 ;
			panelLibrary.GetComponent<UIDraggablePanel>().scrollWheelFactor = 0  ;
			panelDeck.GetComponent<UIDraggablePanel>().enabled = false;
			panelLibrary.GetComponent<UIDraggablePanel>().enabled = false;
			clickedLastCard.GetComponent<UIDragPanelContents>().enabled = false;
			clickedLastCard.GetComponent<UIDragPanelContents>().draggablePanel = null;
		}
		else
		{
			panelDeck.GetComponent<UIDraggablePanel>().scrollWheelFactor = 10 ;
			panelLibrary.GetComponent<UIDraggablePanel>().scrollWheelFactor = 10 ;

			panelDeck.GetComponent<UIDraggablePanel>().enabled = true;
			panelLibrary.GetComponent<UIDraggablePanel>().enabled = true;
			clickedLastCard.GetComponent<UIDragPanelContents>().enabled = true;
			clickedLastCard.GetComponent<UIDragPanelContents>().draggablePanel = draggablePanel;
		}
		foreach (GameObject item in cards)
		{
			if (item != clickedLastCard)
				item.collider.enabled = !clicked;
			if (clicked)
			{
				item.GetComponent<UIDragPanelContents>().enabled = false;
			}
			else
			{
				item.GetComponent<UIDragPanelContents>().enabled = true;
			}
		}
		foreach( GameObject item in deckCards)
		{
			if (item != clickedLastCard)
				item.collider.enabled = !clicked;
			if (clicked)
			{
				item.GetComponent<UIDragPanelContents>().enabled = false;
			}
			else
			{
				item.GetComponent<UIDragPanelContents>().enabled = true;
			}
		}
	}
	/// <summary>
	/// Stores the button's resting position the first time, then slides it to y -260 over 0.4
	/// seconds, keeping x and z.
	/// </summary>
	private void ShowRemoveButton()
	{
		GameObject button = GameObject.Find("RemoveButton");
		if(!originalPos.Contains("RemoveButton")){
				originalPos.Add("RemoveButton", button.transform.localPosition);
		}
		sTween.moveTo(button, 0.4f, 0, new Vector3(button.transform.localPosition.x,-260,button.transform.localPosition.z));
		SetClickOtherCard();
	}
	
	/// <summary>
	/// Slides back to the stored position in 0.12 seconds; the key must already exist from
	/// ShowRemoveButton.
	/// </summary>
	private void HideRemoveButton()
	{
		GameObject button = GameObject.Find("RemoveButton");
		Vector3 v3Pu = (Vector3)originalPos["RemoveButton"];
		sTween.moveTo(button, 0.12f, 0, v3Pu);
		SetClickOtherCard();
	}
	
	/// <summary>
	/// The add button moves to y -260 at once, but only when the clicked card passes CheckCard.
	/// </summary>
	private void ShowAddButton()
	{
		GameObject button = GameObject.Find("AddButton");
		if (CheckCard(clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet))
			sTween.moveTo(button, 0f, 0, new Vector3(button.transform.localPosition.x,-260,button.transform.localPosition.z));
		SetClickOtherCard();
	}
	
	/// <summary>
	/// Parks the add button at y -680, again only when the clicked card passes CheckCard.
	/// </summary>
	private void HideAddButton()
	{
		GameObject button = GameObject.Find("AddButton");
		if (CheckCard(clickedLastCard.GetComponent<BasicCard>().cardNumberAndSet))
			sTween.moveTo(button, 0, 0, new Vector3(button.transform.localPosition.x,-680,button.transform.localPosition.z));
		SetClickOtherCard();
	}
	
	// User confirmed in the pop up message.
	public void OnOK()
	{
		blockedInput = false;
	}
	
	public static bool _clicked()
	{
		return _instance.clicked;
	}
	// Big cards when the player is looking at them.
	public void ClickCard(GameObject card)
	{
		// Clicks on objects without the drag component are ignored.
		DragDropItemDeckBuilderNGUI dragDropItem = card.GetComponent<DragDropItemDeckBuilderNGUI>(); 
		if (dragDropItem == null)
			return;
		// Second click: restores the UI. If it is a different card, it returns right after that.
		// Otherwise the card goes back to its saved parent and position at scale 4.2 (deck) or 3.2
		// (library), and the camera returns to depth 2. clicked stays true until DelaySetClick
		// clears it about 0.7 seconds later, so Save, Load and Clear stay ignored during that
		// time.
		if (clicked)
		{
			ShowButtonGroup();
			if (hideUnusable)
			{
				ShowFilter();
			}
			// fix for  card on library go in deck
			if (clickedLastCard != card)
				return ;
			card.transform.parent = ParentCardClick;
			sTween.moveTo(card, 0.4f, 0f, PosCardClick);
			if (dragDropItem.inDeck)
			{
				sTween.scaleTo(card, 0.4f, 0f, new Vector3(4.2f, 4.2f, 4.2f));
				HideRemoveButton();
				cameraDeck.depth = 2;

			}
			else
			{
				sTween.scaleTo(card, 0.4f, 0f, new Vector3(3.2f, 3.2f, 3.2f));
				HideAddButton();
				cameraLibrary.depth = 2;
			}
			runResetClick = true;
			_CardIsMoving = false;
		}
		else
		{
			HideButtonGroup();
			if (hideUnusable)
			{
				HideFilter();
			}
			// First click: saves the card's position, parent and panel, raises its camera to depth
			// 100 and moves the card under the click anchor at scale 8 and (0,0,-3).
			clickedLastCard  = card ;
			PosCardClick = card.transform.localPosition;
			
			
			if (dragDropItem.inDeck)
			{
				ParentCardClick = card.transform.parent ;
				cameraDeck.depth = 100;
				draggablePanel = card.GetComponent<UIDragPanelContents>().draggablePanel;
				card.transform.parent = CardClickDeck.transform; 
				sTween.scaleTo(card, 0.4f, 0f, new Vector3(8, 8, 8));
				sTween.moveTo(card, 0.4f, 0f, new Vector3(0,0,-3));
				clicked = true;
				ShowRemoveButton();
			}
			else
			{
				ParentCardClick = card.transform.parent ;
				cameraLibrary.depth = 100;
				draggablePanel = card.GetComponent<UIDragPanelContents>().draggablePanel;
				card.transform.parent = CardClickLibrary.transform; 
				sTween.scaleTo(card, 0.4f, 0f, new Vector3(8, 8, 8));
				sTween.moveTo(card, 0.4f, 0f, new Vector3(0,0,-3));
				clicked = true;
				ShowAddButton();
			}
			_CardIsMoving = true;
		}
	}
	public static void _ClickCard(GameObject card)
	{
		_instance.ClickCard(card);
	}

	public static void _AddCardInDeck(GameObject Card)
	{
		_instance.AddCardInDeck(Card);
	}
	/// <summary>
	/// Acts only when CheckCard passes. If no deck cards are drawn yet, or the value is 20 or less,
	/// the library is reset first and the deck emptied, so the card becomes the deck's first entry.
	/// Then the four-copy limit is checked, one copy moves from the library to the deck, and both
	/// strips are redrawn with the library scroll position kept.
	/// </summary>
	public void AddCardInDeck(GameObject Card)
	{
		BasicCard basicCard = Card.GetComponent<BasicCard>();
		int cardNumber = basicCard.cardNumberAndSet;
		if (CheckCard(cardNumber))
		{
			// Add it to the deck, 
			if (deckCards.Count == 0 || cardNumber <= 20)
			{
				ResetLibrary();
				
				if (hideUnusable)
				{
					ShowFilter();
				}
				ShowButtonGroup();
			}
			
			// Counts only the exact value; CheckCard has already added its foil counterpart into
			// its own count.
			int total = deck.FindAll(obj => (obj == cardNumber)).Count;
			if (total >= 4)
			{
				HeaderMenu.ShowMessageOK("Sorry, the deck can only contain 4 of the same card.", OnOK);
			}
			else
			{
				Transform CardFront = Card.gameObject.transform.Find("Card Front") ;
				// The card object is tinted yellow when the deck already holds its value.
				if (CardFront && deck.IndexOf(cardNumber) >= 0)
				{
					CardFront.renderer.material.color = new Color((200f/255f), (200f/255f), (0f),100f/255f) ;
				}
				deck.Add(cardNumber);
				// Reduce usable count of in  deck on library
				
				if (numCards[library.IndexOf(cardNumber)] > 1)
				{
					numCards[library.IndexOf(cardNumber)]--;
				}
				else
				{
					// Last copy, remove it from the library
					int totalCardIndex = library.IndexOf(cardNumber);
					numCards.RemoveAt(totalCardIndex);
					library.RemoveAt(totalCardIndex);	
				}
		
				DrawDeck(DrawType.AddToDeck);
				// Saved from the current bar so that DrawCards(true) restores it after the
				// rebuild.
				scrollvalue = uiScrollLb.scrollValue;	
				DrawCards(true);
			}
		}
	}
	
	public static void _RemoveCardInDeck(GameObject Card)
	{
		_instance.RemoveCardInDeck(Card);
	}
	/// <summary>
	/// A value of 20 or less clears the whole deck and redraws. Other values are put back into the
	/// library, which is then rebuilt. The remaining deck cards slide left, the library strip is
	/// updated in place, and finally one occurrence is taken out of deck.
	/// </summary>
	public void RemoveCardInDeck(GameObject Card)
	{
		Debug.Log ("Remove " + Card.name);
		BasicCard basicCard = Card.GetComponent<BasicCard>();
		int cardNumber = basicCard.cardNumberAndSet;
		// Just remove the deck AND Reset Library
		if (cardNumber <= 20)
		{
			deck.Clear();
			ResetLibrary();
			DrawDeck(DrawType.Zero);
			DrawCards(false);
			if (hideUnusable)
			{
				HideFilter();
			}
		}
		else
		{
			List<int> cardList = new List<int>();
			// Rebuil linrary     
			for (int i = 0; i < library.Count; i++)
			{
				for (int j = 0; j < numCards[i]; j++)
				{
					cardList.Add(library[i]);
				}
			}
			cardList.Add(cardNumber);
			
			BuildLibrary(cardList);
			ChangePosionOtherCardinDeckApterRemove(Card);
			ChangeLibraryApterRemoveCardinDeck(cardNumber);
			deck.Remove(cardNumber);
		}
	}
	
	/// <summary>
	/// Each later deck card slides left by 150, DrawDeck's spacing, over 0.3 seconds after a
	/// 0.1-second delay.
	/// </summary>
	private void ChangePosionOtherCardinDeckApterRemove(GameObject Card)
	{
		int indexBefore = deckCards.IndexOf(Card);
		deckCards.Remove(Card);
		
		for (int i = indexBefore; i < deckCards.Count; i++)
		{
			GameObject nextCard = deckCards[i];
			Vector3 nextPosition = new Vector3(nextCard.gameObject.transform.localPosition.x - 150,0,0);
			sTween.moveTo(nextCard,0.3f,0.1f	, nextPosition);
		}
	}
	
	/// <summary>
	/// With at most one card in the strip, redraws everything. Otherwise it scans the strip,
	/// comparing raw values. If the value is already shown, only its badge is updated. If not,
	/// indexAfter is the first card with a larger value, or the last index. With strip values
	/// [10,30,50], removing 40 gives 2, and removing 60 also gives 2.
	/// </summary>
	private void ChangeLibraryApterRemoveCardinDeck(int CardNumber)
	{
		if (cards.Count <= 1)
		{
			DrawCards(false);
			return;
		}
		int beforCount = 0;
		GameObject sameCard = null;
		int indexAfter = 0;
		bool searching = true;
		int index = 0;
		foreach( GameObject item in cards)
		{
			BasicCard CardBasic = item.GetComponent<BasicCard>();
			if (CardBasic.cardNumberAndSet == CardNumber)
			{
				beforCount++;
				sameCard = item;
			}
			// Insert position is the first card with a higher number
			if (searching)
				indexAfter = index;
			if (CardNumber < CardBasic.cardNumberAndSet)
				searching = false;
			index++;
		}
		if (sameCard != null)
		{
			UpdateDrawNumberOfCard(sameCard);
		}
		else
		{
			ChangePosionOtherCardinLibrary(indexAfter, CardNumber);
		}
	}
	
	/// <summary>
	/// Cards are spread between the two list panels. When indexAfter is the last index, the new
	/// card goes after the last card, in the other panel, at the same x if that card is in panel 1,
	/// or at x + distancelb otherwise. In every other case, each card from indexAfter on switches
	/// panel, moving right by distancelb when it enters panel 1, and the new card takes cardAfter's
	/// old spot and panel.
	/// </summary>
	private void ChangePosionOtherCardinLibrary(int indexAfter,int CardNumber)
	{
		Debug.Log("indexAfter " + indexAfter);
		Debug.Log("cards.Count-1 " + (cards.Count-1));
		// An index past the end draws nothing.
		if (indexAfter > (cards.Count - 1))
			return;
		GameObject cardAfter = cards[indexAfter]; 
		Vector3 position  = cardAfter.transform.localPosition;
		bool firtsPanel = (cardAfter.gameObject.transform.parent == listCard1Panel.transform)	? true : false;

		
		// at Instantiate, the new object is same panel with cardAfter
		GameObject newCard = (GameObject)Instantiate(Resources.Load("DeckCard"));
		if (indexAfter == cards.Count - 1)
		{
			if (firtsPanel)
			{
				newCard.transform.parent = listCard2Panel.transform;
			}
			else
			{
				newCard.transform.parent = listCard1Panel.transform;
			}
			BasicCard newBasicCard = newCard.GetComponent<BasicCard>();
			newBasicCard.SetCard(CardNumber);
			newCard.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0)); 
			newCard.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			UIDragPanelContents UIPanelContents = newCard.AddComponent<UIDragPanelContents>();
			if (firtsPanel)
			{
				newCard.gameObject.transform.localPosition = new Vector3(position.x, 0, 0);
				UIPanelContents.draggablePanel = GameObject.Find ("ListCard2").GetComponent<UIDraggablePanel>();;
			}
			else
			{
				newCard.gameObject.transform.localPosition = new Vector3(position.x + distancelb, 0, 0);
				UIPanelContents.draggablePanel = GameObject.Find ("ListCard1").GetComponent<UIDraggablePanel>();;
			}
			cards.Add(newCard);
		}
		else
		{
			// if indexAfter < cards.Count -1 We will offset card on the rigth to new position
			for (int i = indexAfter; i < cards.Count; i++)
			{
				Vector3 nextPosition  = cards[i].gameObject.transform.localPosition; 
				bool firtsPanel2 = (cards[i].gameObject.transform.parent == listCard1Panel.transform)	? true : false;
				if (firtsPanel2)
				{
					cards[i].gameObject.transform.parent = listCard2Panel.transform;
				}
				else
				{
					nextPosition = new Vector3(nextPosition.x+distancelb,nextPosition.y,nextPosition.z);
					cards[i].gameObject.transform.parent = listCard1Panel.transform;
				}
				sTween.moveTo(cards[i], 0.5f, 0.1f, nextPosition);
			}
			if (firtsPanel)
			{
				newCard.transform.parent = listCard1Panel.transform;
			}
			else
			{
				newCard.transform.parent = listCard2Panel.transform;
			}
			
			BasicCard newBasicCard = newCard.GetComponent<BasicCard>();
			newBasicCard.SetCard(CardNumber);
			newCard.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0)); 
			newCard.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			newCard.gameObject.transform.localPosition = position;
			UIDragPanelContents UIPanelContents = newCard.AddComponent<UIDragPanelContents>();
			if (firtsPanel)
			{
				UIPanelContents.draggablePanel = GameObject.Find ("ListCard1").GetComponent<UIDraggablePanel>();;
			}
			else
			{
				UIPanelContents.draggablePanel = GameObject.Find ("ListCard2").GetComponent<UIDraggablePanel>();;
			}
			cards.Insert(indexAfter, newCard);
		}
		
		// Find and update the number of the card.
		int index = 0;
		int numInLibrary = 1;
		for (; index < library.Count; index++)
		{
			if (CardNumber == library[index])
			{
				numInLibrary = numCards[index];
				break;
			}
		}
		DrawNumberOfCard(newCard, numInLibrary);
	}
	public static void _SetValueScrollDeck(float scrollValue)
	{
		_instance.SetValueScrollDeck(scrollValue);
	}
	private void SetValueScrollDeck(float scrollValue)
	{
		uiScrollDeck.scrollValue = scrollValue;
	}
	
	public static void _SetValueScrollLibrary(float scrollValue)
	{
		_instance.SetValueScrollLibrary(scrollValue);
	}
	private void SetValueScrollLibrary(float scrollValue)
	{
		uiScrollLb.scrollValue = scrollValue;
	}
	public static void _SetValueScrollLibraryForCard(GameObject Card)
	{
		_SetValueScrollLibrary(_instance.findValueScrollValue(Card,false));
	}
	/// <summary>
	/// Deck: lists under 6 give 0, and so do indexes under 16 or near the end; otherwise the result
	/// is (index-3)/count, e.g. index 20 of 40 gives 17/40 = 0.425. Library: the scale is Count/4
	/// in integer division, e.g. 40 entries and index 24 give (6-3)/10 = 0.3. A missing card has
	/// IndexOf -1, so -1/4 = 0 and the result is 0.
	/// </summary>
	private float findValueScrollValue(GameObject Card,bool inDeck)
	{
		int index = 0;
		float maxvaule = 1f;
		BasicCard CB = Card.GetComponent<BasicCard>();
		int cNAS = CB.cardNumberAndSet;
		if (inDeck)
		{
			if (deck.Count < 6) return 0f;
			index = deck.IndexOf(cNAS);
			maxvaule = deck.Count;
			if (index / 4 > 3 && maxvaule - (index/4) > 3)
				return (index-3)/maxvaule;
			else
				return 0f;
		}
		else
		{
			if (library.Count < 6) return 0f;
			index = library.IndexOf(cNAS);
			maxvaule = library.Count/4;
			if (index / 4 > 3 && maxvaule - (index/4) > 3)
				return (index/4-3)/maxvaule;
			else
				return 0f;
		}
	}
	
	public static void _ShowFilter()
	{
		_instance.ShowFilter();
	}
	/// <summary>
	/// Acts only while unusable cards are hidden and HideFilter has stored a position.
	/// </summary>
	private void ShowFilter()
	{
		if (!hideUnusable || !originalPos.Contains("TypeSearchCombobox"))
			return;
		Vector3 position = (Vector3)originalPos["TypeSearchCombobox"];
		GameObject.Find("TypeSearchCombobox").transform.localPosition = position;
	}

	public static void _HideFilter()
	{
		_instance.HideFilter();
	}
	/// <summary>
	/// Acts only while unusable cards are hidden; stores the resting position the first time, then
	/// parks the combobox at (-500, 2000, 0).
	/// </summary>
	private void HideFilter()
	{
		if (!hideUnusable)
			return;
		Transform TranFt = GameObject.Find("TypeSearchCombobox").transform;
		if(!originalPos.Contains("TypeSearchCombobox")){
			originalPos.Add("TypeSearchCombobox", TranFt.localPosition);
		}
		TranFt.localPosition = new Vector3(-500, 2000, 0);
	}

	/// <summary>
	/// Changes the type combobox. to draw cards
	/// </summary>
	public void ChangeTypeCombobox()
	{
		TypeSearch oldType = type ;
		string newSelect = GameObject.Find("TypeSearchCombobox").GetComponent<UIPopupList>().selection.Trim();
		if ( newSelect == "All")
			type = TypeSearch.all ;
		else if ( newSelect == "Allies")
			type = TypeSearch.allies ;
		else if ( newSelect == "Abilities")
			type = TypeSearch.abilities ;
		else if ( newSelect == "Armor")
			type = TypeSearch.armors ;
		else if ( newSelect == "Weapons")
			type = TypeSearch.weapons ;
		else if ( newSelect == "Sleves")
			type = TypeSearch.sleeves ;
		
		if (oldType != type)
			DrawCards(false);
	}

    public static bool _CheckCard(int cardNumber)
    {
        return _instance.CheckCard(cardNumber);
    }
	/// <summary>
	/// The checks run in order. With an empty deck, only heroes pass. After that, heroes pass only
	/// while hideUnusable is off. Four or more copies, counting the ±1000 counterpart, are
	/// rejected, and so is anything outside the type filter. Last, ShadowEraCard.CheckCard tests
	/// the card against deck[0]. For example, a foil with two copies in the deck plus two of the
	/// value 1000 lower already counts four.
	/// </summary>
	private bool CheckCard(int cardNumberAndSet)
	{
		CardNumberInfo Info = ShadowEraCard.GetCardInfo(cardNumberAndSet);
		
		// If there is no deck made yet any hero can be used.
		if ( deck.Count == 0 )
		{
			if ( Info.cardType == CardType.Hero )
				return true;
			else
				return false;
		}
		
		// Look only main side of hero
		if ( Info.cardType == CardType.Hero )
		{
			if (hideUnusable)
				return false;
			else
				return true;
		}
		
		// Is any card is unusable turn false
		int total = deck.FindAll(obj => (obj == cardNumberAndSet)).Count;
		
		// Foil and non-foil copies of a card count together in the deck
		if ( Info.cardFlag == CardFlag.Foil )
			total += deck.FindAll(obj => (obj == (cardNumberAndSet - 1000))).Count;
		else
			total += deck.FindAll(obj => (obj == (cardNumberAndSet + 1000))).Count;
		
		if ( total >= 4 )
			return false;

		// Is No filter
		if (!ShadowEraCard.filterCards(Info.cardNumber, Info.cardSet, type))
			return false;
		
		return ShadowEraCard.CheckCard(deck[0], cardNumberAndSet);
	}

	/// <summary>
	/// Immediate-mode GUI. While isShowingLoad is set it draws a full-screen picker of hero icons 1
	/// to 20, and clicking an enabled one loads that deck the same way Loading does; otherwise it
	/// draws the deck buttons. The icon size comes from heroIcons[1]'s height, halved at GUI scale
	/// 1 and doubled at scale 4.
	/// </summary>
	public void OnGUIDisabledForNow()
	{
		if ( ! HeaderMenu.CanDrawOtherGUI() )
			return;
		
		int guiScale = GameManager.GetGUIScale();
		GUISkin guiSkin = GameManager.GetNewGUISkin();
		
		// Show popup for when player pressed load button.
		if ( isShowingLoad )
		{
			float size = heroIcons[1].height;
			if ( guiScale == 1 )
				size /= 2f;
			if ( guiScale == 4 )
				size *= 2f;
			
			GUIStyle iconStyle = new GUIStyle();
			iconStyle.hover.background = classOn;
			iconStyle.onHover.background = classOn;
			
			Rect pos = new Rect(0, 0, Screen.width, Screen.height);
			GUI.Box(pos, "", (GUIStyle)"window");
			guiSkin = GameManager.GetGUISkin();
			
			GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Space(MAX_CARD_PER_PAGE * guiScale);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			
			// Display each deck currently available to use.
			for (int i = 1; i <= 20; i++) 
			{
				bool display = false;
				int I = 0;
				for ( int j = 0; j < GameManager.savedDecks.Count; j++ )
				{
					// A deck string also matches when it starts with i+10200 or i+11200.
					if ( GameManager.savedDecks[j].StartsWith(""+i+",")
					    || GameManager.savedDecks[j].StartsWith(""+(i+1000)+",")
					    || GameManager.savedDecks[j].StartsWith(""+(i+10200)+",")
					    || GameManager.savedDecks[j].StartsWith(""+(i+11200)+",")
					    )
					{
						display = true;
						I = j;
						break;
					}
				}

				if ( display )
				{
					GUILayout.Label(heroIcons[i], GUILayout.Width(size), GUILayout.Height(size));
					GUILayout.Space(-size);
					if ( GUILayout.Button("", iconStyle, GUILayout.Width(size), GUILayout.Height(size)) )
					{
						// Reset library
						ResetLibrary();
						// Clear current deck
						deck.Clear();
						// Load selected deck string and separate it
						string[] result = GameManager.savedDecks[I].Split(','); // first one should always be a hero
						bool movedCards = false;
						// Figure out the deck list.
						for (int j = 0; j < result.Length; j++)
						{
													
							// check if the library contains the card
							int cardFound = int.Parse(result[j]);
							if (!library.Contains(cardFound))
							{
								movedCards = true;
								// Card doesn't exist anymore, it was traded or sold?
								// DON'T just display the message over and over...
							}
							else
							{
								deck.Add(cardFound);
						
								// check if it's the last copy of this card and remove it if so
								if (numCards[library.IndexOf(cardFound)] > 1)
								{
									numCards[library.IndexOf(cardFound)]--;
								}
								else
								{
									int totalCardIndex = library.IndexOf(cardFound);
									numCards.RemoveAt(totalCardIndex);
									library.RemoveAt(totalCardIndex);
								}
							}
							
						}
						ReDrawCards();
						
						isShowingLoad = false;

						if (movedCards)
						{
							string message = "One or more cards were missing from your library. Please verify your deck and save it again to make it active.";
							HeaderMenu.ShowMessageOK(message, OnOK);
						}
						else
						{
							GameManager.SetPlayerDeck(deck, GameManager.deckID,OnOK);
						}
					}
				}
				else
				{
					GUI.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
					GUILayout.Label(heroIcons[i], GUILayout.Width(size), GUILayout.Height(size));
					GUI.color = Color.white;
				}
				
				GUILayout.Space(5 * guiScale);
				// After every fifth icon the row is closed and a new centred row begins.
				if ( i % 5 == 0 )
				{
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.Space(5 * guiScale);
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					
					pos.x = (Screen.width - (378 * guiScale)) / 2;
					pos.y += 58 * guiScale;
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
			if ( GUILayout.Button("CANCEL") )
			{
				isShowingLoad = false;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			
			GUILayout.EndArea();
			GameManager.GetNewGUISkin();
		}
		else
		{
			DrawDeckButtons();
		}
	}
	
	/// <summary>
	/// Draws nothing while a message is shown or input is blocked. The area starts 230 pixels down,
	/// scaled by Screen.height / 620, so a 1240-pixel screen starts it at 460. Save and Load set
	/// blockedInput until OnOK, and Load is hidden when offline.
	/// </summary>
	private void DrawDeckButtons()
	{
		if (HeaderMenu.IsShowingMessage())
			return;
		
		if (blockedInput)
			return;
		
		int libraryHeaderRes = 230;
		float libraryScale = Screen.height / 620f;
		libraryHeaderRes = (int)(libraryHeaderRes * libraryScale);
		
		if ( deck.Count == 0 )
		{
			// Don't draw the save button if the deck is empty.
		}
		else
		{
			
			GUILayout.BeginArea(new Rect(0, libraryHeaderRes, Screen.width, Screen.height-libraryHeaderRes));
			GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
			
			if ( GUILayout.Button("CLEAR") && !blockedInput )
			{
				ResetLibrary();
				ReDrawCards();
			}
			
			if ( GUILayout.Button("SAVE") && !blockedInput)
			{
				if (GetDeckCount() < 30)
				{
					blockedInput = true;
					HeaderMenu.ShowMessageOK("Your deck must contain a minimum of 30 cards.", OnOK);
				}
				else
				{
					blockedInput = true;
					GameManager.SetPlayerDeck(deck, GameManager.deckID,OnOK);
				}
			}
			
			if ( !GameManager.isOffline && GUILayout.Button("LOAD") && !blockedInput )
			{
				blockedInput = true;
				GameManager.LoadDeck();
				StartCoroutine(_Loadding());
			}
			
			// The plural depends on deck.Count, while the number shown comes from GetDeckCount.
			string count = GetDeckCount().ToString() + " card";
			if (deck.Count > 1)
				count += "s";
			GUILayout.FlexibleSpace();
			GUILayout.Label(count);
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			
			ShowSearchCards();
		}
	}
	
	/// <summary>
	/// The Filter button opens or closes a bottom-right menu. Toggling unusable cards also resets
	/// the type to all. The type buttons appear only while unusable cards are hidden, and each
	/// choice redraws and closes the menu. The -13 * scale spaces pull the buttons together.
	/// </summary>
	private void ShowSearchCards()
	{
		int guiScale = GameManager.GetGUIScale();
		
		GameManager.GUILayoutBottomRight();
		GUILayout.BeginVertical();
		
		if ( showComboxTypeSearch )
		{
			if ( !hideUnusable && GUILayout.Button("Hide Unusable") )
			{
				hideUnusable = true;
				ReDrawCards();
				showComboxTypeSearch = false;
				type = TypeSearch.all;
				ReDrawCards();
			}
			
			if ( hideUnusable && GUILayout.Button("Show Unusable") )
			{
				hideUnusable = false;
				ReDrawCards();
				showComboxTypeSearch = false;
				type = TypeSearch.all;
				ReDrawCards();
			}
			
			GUILayout.Space(-13 * guiScale);
			
			if ( hideUnusable )
			{	
				if ( GUILayout.Button("All") )
				{
					type = TypeSearch.all;
					ReDrawCards();
					showComboxTypeSearch = false;
				}
				
				GUILayout.Space(-13 * guiScale);
				
				if ( GUILayout.Button("Allies") )
				{
					type = TypeSearch.allies;
					ReDrawCards();
					showComboxTypeSearch = false;
				}
				
				GUILayout.Space(-13 * guiScale);
				
				if ( GUILayout.Button("Abilities") )
				{
					type = TypeSearch.abilities;
					ReDrawCards();
					showComboxTypeSearch = false;
				}
				
				GUILayout.Space(-13 * guiScale);
				
				if ( GUILayout.Button("Armor") )
				{
					type = TypeSearch.armors;
					ReDrawCards();
					showComboxTypeSearch = false;
				}
				
				GUILayout.Space(-13 * guiScale);
				
				if ( GUILayout.Button("Weapons") )
				{
					type = TypeSearch.weapons;
					ReDrawCards();
					showComboxTypeSearch = false;
				}
				
				GUILayout.Space(-13 * guiScale);
				
				if ( GUILayout.Button("Sleeves") )
				{
					type = TypeSearch.sleeves;
					ReDrawCards();
					showComboxTypeSearch = false;
				}
				
				GUILayout.Space(-13 * guiScale);
			}
		}
		
		if ( GUILayout.Button("Filter") )
		{
			showComboxTypeSearch = !showComboxTypeSearch;
		}
		
		GUILayout.EndVertical();
		GameManager.GUILayoutBottomRightEnd();
	}

	/// <summary>
	/// Rebuilds the deck strip first, then the library strip.
	/// </summary>
	private void ReDrawCards()
	{
		DrawDeck(DrawType.Default);
		DrawCards(false);
	}

	/// <summary>
	/// Counts only deck entries below 510000, so a 30-entry deck holding one larger value counts as
	/// 29 for the label and the immediate-mode save check.
	/// </summary>
	private int GetDeckCount()
	{
		int count = 0;
		for (int i = 0; i < deck.Count; i++)
		{
			if (deck[i] < 510000)
				count++;
		}
		return count;
	}
}
