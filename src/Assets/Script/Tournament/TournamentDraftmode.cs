/*
 * Runs a two-phase tournament draft screen: first picking one card at a time from packs that
 * rotate between players, then building a deck of at least 30 cards from the drafted pool plus
 * card numbers 1 to 20. The constructor parses the pack and player strings. BuildLibrary sorts and
 * groups the active card list into the parallel lists library and numCards, and DrawCards lays out
 * one page of it. DrawDeck and ScrollDeck lay out the deck as a fan. Update runs the countdown and
 * makes a random choice when it expires, and GoToNextTurn applies everyone's picks, then passes
 * packs on, opens the next pack or switches to deck building. OnGUI and the mouse handlers share
 * blockedInput, clickedLastCard and isDrugged to decide whether a click zooms, chooses, drags or
 * returns a card, and CheckCard decides what may be chosen in both phases.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TournamentDraftMode
{
	/// <summary>
	/// Page size of the library view, laid out by DrawCards as two rows of five. The same constant
	/// also serves as the multiplier in the sort keys and as the digit base in DrawNumberOfCard, so
	/// changing it changes those too.
	/// </summary>
	private const int MAX_CARD_PER_PAGE = 10;
	private int guiScale = 1;
	private GameObject gameObject;
	/// <summary>
	/// Scene objects of the deck fan; after DrawDeck they are index-aligned with deck.
	/// </summary>
	private List<GameObject> deckCards = new List<GameObject>();
	/// <summary>
	/// Card ids in the deck. During the library phase it collects the non-hero picks, and during
	/// deck building deck[0] is the hero that CheckCard tests every other card against.
	/// </summary>
	private List<int> deck = new List<int>();
	private GameObject clickedLastCard;
	/// <summary>
	/// Scene objects of the current library page, one or two per library entry (two when the entry
	/// has more than one copy).
	/// </summary>
	private List<GameObject> cards = new List<GameObject>();
	/// <summary>
	/// library holds distinct card ids in sorted order and numCards holds the copy count at the
	/// same index; every add or remove must keep both lists the same length.
	/// </summary>
	private List<int> library = new List<int>();
	private List<int> numCards = new List<int>();
	/// <summary>
	/// currentPage is zero-based and maxPage is the last valid page index as computed by MaxPage.
	/// </summary>
	private int currentPage;
	private int maxPage;
	/// <summary>
	/// Index into deckCards of the focused card, which is drawn highest and largest by ScrollDeck.
	/// </summary>
	private int currentDeck;
	
	/// <summary>
	/// True while a card is zoomed toward the camera. It is set in OnMouseUp and cleared by the
	/// choose buttons, by returning the card, by OnOK and by GoToNextTurn.
	/// </summary>
	private bool blockedInput;
	private bool isDrugged;
	private Vector3 clickOffset;
	/// <summary>
	/// firstPosition is where a clicked or dragged card returns to; lastPosition is the latest drag
	/// position, and OnMouseUp tests it against the deck drop zone.
	/// </summary>
	private Vector3 lastPosition = new Vector3(0, 0, 0);
	private Vector3 firstPosition = new Vector3(0, 0, 0);
	/// <summary>
	/// Three-second cycle in Update that clears a shown message and, while waiting after a library
	/// pick, polls for the next round.
	/// </summary>
	private float checkTime = 3f;
	private string message = string.Empty;
	private GameObject selectEffect;
	
	public Texture2D[] heroIcons;
	public Texture2D classOn;
	private bool hideUnusable = true;
	
	/// <summary>
	/// currentPackIndex selects which '#' segment of each raw pack string is active;
	/// currentCardIndex is the pick number inside that pack; ownIndex is the local player's
	/// position in the player list and also the index of the pack they hold.
	/// </summary>
	public int currentPackIndex = 0;
	public int currentCardIndex = 0;
	public int ownIndex = 0;
	
	/// <summary>
	/// randomPacks keeps one raw pack string per player, and currentPacks keeps the parsed card ids
	/// of each player's active segment.
	/// </summary>
	private List<string> randomPacks = new List<string>();
	private List<List<int>> currentPacks = new List<List<int>>();
	/// <summary>
	/// Pool used for deck building, filled when the draft ends and restored by ClearDeck.
	/// </summary>
	private List<int> ownLibrary = new List<int>();
	
	private StateEnum state = StateEnum.chooseLibrary;
	
	private List<int> playerIDs = new List<int>();
	private List<string> playerNames = new List<string>();
	private List<List<int>> playerDecks = new List<List<int>>();
	
	/// <summary>
	/// Countdown in seconds for the current choice; reaching zero in Update triggers a random
	/// choice.
	/// </summary>
	public float choosingTime = 35;
	private GameObject choseCardObject;
	
	private TypeSearch type = TypeSearch.all ;
	private bool showComboxTypeSearch = false;
	private bool showBtTypeAllies = false;
	private bool showBtTypeAbility = false;
	
	private bool showComboxTypeAllies = false;
	private bool showComboxTypeAbility = false;
	string strTypeSearch = "all";
	string strTypeAllies = "all Allies";
	string strTypeAblity = "all Abilities";
	
	public int cardSelect = 0;
	/// <summary>
	/// Toggled by the Tab key in Update; when set, GoToNextTurn gives each pick a one-second timer.
	/// </summary>
	private bool isCountDownTime = false;
	
	/// <summary>
	/// Integer copy of the timer set for the latest turn.
	/// </summary>
	public int Time_Out = 35;
	public bool isGetRandomCard = false ;
	
	/// <summary>
	/// randomPacksStr holds one entry per player separated by "&amp;&amp;&amp;", each split by '#'
	/// into segments that are comma lists of card ids; only segment currentPackIndex (0 here) is
	/// parsed. playerString holds "id:name" entries separated by '#', and the final element is
	/// skipped, so the string must end with '#': "5:A#9:B#" gives two players. There must be at
	/// least as many packs as players, since the own pack is picked by ownIndex.
	/// </summary>
	public TournamentDraftMode (GameObject _gameObject, string randomPacksStr, string playerString)
	{
		hideUnusable = true;
		gameObject = _gameObject;
		selectEffect = new GameObject("CyanStatus (disabled)");
		
		//Build DraftDeck
		string[] arr = randomPacksStr.Split(new string[]{ "&&&" }, System.StringSplitOptions.None);
		for (int i = 0; i < arr.Length; i ++)
		{
			randomPacks.Add(arr[i]);
			
			string[] cStr = arr[i].Split('#');
			// int.Parse throws on any empty or non-numeric item, so a segment must be a non-empty
			// comma list.
			string[] ownStr = cStr[currentPackIndex].Split(',');
			List<int> _cards = new List<int>();
			for (int j = 0; j < ownStr.Length; j ++)
				_cards.Add(int.Parse(ownStr[j]));
			
			currentPacks.Add(_cards);
		}
		
		//Build playerIDs
		string[] playerArr = playerString.Split('#');
		
		for (int i = 0; i< (playerArr.Length - 1); i ++)
		{
			string[] parts = playerArr[i].Split(':');
			playerIDs.Add(int.Parse(parts[0]));
			playerNames.Add(parts[1]);
			// If no entry matches the local player id, ownIndex stays 0 and the first player's
			// pack is used.
			if (parts[0] == GameManager.Instance.playerId)
				ownIndex = i;
			
			List<int> _list = new List<int>();
			playerDecks.Add(_list);
		}
		
		BuildLibrary(currentPacks[ownIndex]);
		
		choosingTime = 35;
		state = StateEnum.chooseLibrary;
	}
	
	/// <summary>
	/// Coroutine that replaces the deck from a comma list of card ids and waits one frame before
	/// drawing it; a null or empty string just clears the deck.
	/// </summary>
	public IEnumerator SetDeck(string deckString)
	{
		selectEffect = new GameObject("CyanStatus (disabled)");
		if(string.IsNullOrEmpty(deckString))
		{
			deck.Clear();
			DrawDeck(false);
		}
		else
		{
			string[] deckCards = deckString.Split(',');
			deck = new List<int>();
			int i = 0;
			while(i < deckCards.Length)
			{
				int cardNumber =  int.Parse(deckCards[i]);
				deck.Add(cardNumber);
				i ++;
			}
			yield return 0;
			DrawDeck(false);
		}
	}
	
	public void ResetLibrary()
	{
		deck.Clear();
		BuildLibrary(GameManager.GetPlayerLibrary());
	}
	
	/// <summary>
	/// Counts the entries DrawCards would show and converts the count into a last page index. For
	/// example, 20 shown cards give 20 / 10 - 1 = 1, 23 give 2, and 0 give -1, which is clamped to
	/// 0.
	/// </summary>
	public void MaxPage()
	{
		int totalCards = 0;
		for(int i = 0; i < library.Count; i ++)
		{
			if(!hideUnusable || CheckCard(library[i]))
			{
				totalCards += 1;
			}
		}
		maxPage = totalCards % MAX_CARD_PER_PAGE == 0 ? (totalCards / MAX_CARD_PER_PAGE) - 1: (totalCards / MAX_CARD_PER_PAGE);
		if(maxPage < 0) 
		{
			maxPage = 0;
		}
	}
	
	/// <summary>
	/// Insertion-sorts the ids by a key, then groups duplicates into library and numCards. The key
	/// is cardNumber * 10, minus 1 for foil so a foil sorts just before its plain card, plus 10000
	/// for Prophecies. Prophecies numbers of 201 and above instead get (n - 200) * 10 + 2, so
	/// number 203 keys to 32, between base cards 3 (30) and 4 (40). The parameter cards shadows the
	/// field of the same name inside this method.
	/// </summary>
	public void BuildLibrary(List<int> cards)
	{
		List<int> cardTemp = new List<int>();
		for(int i = 0; i < cards.Count; i ++)
		{
			bool check = false;
			CardNumberInfo thisCardInfo = ShadowEraCard.GetCardInfo(cards[i]);
			int thisCardValue = (thisCardInfo.cardNumber) * MAX_CARD_PER_PAGE;
			if(thisCardInfo.cardFlag == CardFlag.Foil)
				thisCardValue --;
			
			if(thisCardInfo.cardSet == CardSet.Prophecies)
			{
				thisCardValue += 10000;
			}
			
			if(thisCardInfo.cardSet == CardSet.Prophecies && thisCardInfo.cardNumber >= 201)
			{
				thisCardValue = ((thisCardInfo.cardNumber - 200) * 10) + 2;
				if (thisCardInfo.cardFlag == CardFlag.Foil)
					thisCardValue --;
			}
			
			for(int j = 0; j < cardTemp.Count; j ++)
			{
				CardNumberInfo cardInfoI = ShadowEraCard.GetCardInfo(cardTemp[j]);
				int cardIValue = (cardInfoI.cardNumber) * MAX_CARD_PER_PAGE;
				if (cardInfoI.cardFlag == CardFlag.Foil)
					cardIValue --;
				
				if(cardInfoI.cardSet == CardSet.Prophecies)
				{
					cardIValue += 10000;
				}
				
				if(cardInfoI.cardSet == CardSet.Prophecies && cardInfoI.cardNumber >= 201)
				{
					cardIValue = ((cardInfoI.cardNumber - 200) * 10) + 2;
					if(cardInfoI.cardFlag == CardFlag.Foil)
						cardIValue --;
				}
				
				// Inserting before the first strictly greater key keeps ids with equal keys in
				// their input order.
				if(cardIValue > thisCardValue)
				{
					cardTemp.Insert(j, cards[i]);
					check = true;
					break;
				}
			}
			
			if(!check)
			{
				cardTemp.Add(cards[i]);
			}
		}
		// cardTemp is fully built before library is cleared, so ClearDeck can pass library itself
		// as the input.
		library.Clear();
		numCards.Clear();
		// Each pass takes the first remaining id, records how many copies it has and removes them
		// all, so each id appears once in library.
		while(cardTemp.Count > 0)
		{
			int cardNumber = cardTemp[0];
			library.Add(cardNumber);
			numCards.Add(cardTemp.FindAll (delegate(int obj) { return obj == cardNumber; }).Count);
			cardTemp.RemoveAll (delegate(int obj) { return obj == cardNumber; });
		}
		// Page count depends on CheckCard, so it is recomputed here, and the view always returns
		// to page 0 after a rebuild.
		MaxPage();
		currentPage = 0;
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Destroys the previous page objects, then fills up to ten slots from library starting at page
	/// indexPage.
	/// </summary>
	private void DrawCards(int indexPage)
	{
		for(int i = 0; i < cards.Count; i ++)
		{
			GameObject.Destroy(cards[i]);
		}
		cards.Clear();
		int firstIndex = indexPage * MAX_CARD_PER_PAGE;
		int indexTemp = firstIndex;
		// With hidden unusable cards, the page start is found by walking forward until indexPage *
		// 10 usable entries have been passed, since the hidden entries do not count toward the
		// page.
		if (hideUnusable) 
		{
			indexTemp = 0;
			int numCardUsable = 0;
			while (numCardUsable < firstIndex) 
			{
				if (CheckCard (library [indexTemp])) 
				{
					numCardUsable += 1;
				}
				indexTemp += 1;
			}
		}
		// i selects the row (z = 10, then z = 60) and j the column (x = 80, 40, 0, -40, -80). The
		// inner loop skips hidden entries and breaks after filling one slot, leaving indexTemp on
		// the next entry.
		for(int i = 1; i <= 2; i ++)
		{
			for(int j = 0; j <= 4; j++)
			{
				for(;indexTemp < library.Count; indexTemp++)
				{
					bool isUsable = false;
					if(CheckCard(library[indexTemp]))
					{
						isUsable = true;
					}
					if(isUsable || !hideUnusable)
					{
						// Entries with more than one copy get a second object offset by 2 units to
						// look like a stack, and the copy count is drawn on the first object.
						int cardFakeNumber = numCards[indexTemp] > 1 ? 2 : 1;
						for(int thisNumberOfCard = 0; thisNumberOfCard < cardFakeNumber; thisNumberOfCard ++)
						{
							GameObject cardObject = (GameObject)GameObject.Instantiate(Resources.Load("BasicCard"));
							BasicCard sCard = cardObject.GetComponent<BasicCard>();
							cardObject.gameObject.transform.position = new Vector3(80 - j * 40 - thisNumberOfCard * 2, 1 - thisNumberOfCard * 1, -40 + i * 50 - thisNumberOfCard * 2);
							// Unusable entries are shown only when hideUnusable is false, and they
							// are tinted so they stand apart from usable ones.
							if(!isUsable)
							{
								Transform trans = cardObject.gameObject.transform.Find("Card Front");
								if(trans)
									trans.renderer.material.color = new Color(80f/255f, 80f/255f, 180f/255f);
								trans = cardObject.gameObject.transform.Find("attack");
								if(trans)
									trans.renderer.material.color = new Color(80f/255f, 80f/255f, 180f/255f);
								trans = cardObject.gameObject.transform.Find("health");
								if(trans)
									trans.renderer.material.color = new Color(80f/255f, 80f/255f, 180f/255f);
							}
							sCard = cardObject.GetComponent<BasicCard>();
							sCard.SetCard(library[indexTemp]);
							sCard.SetManager(gameObject);
							cards.Add(cardObject);
							if(thisNumberOfCard == 0 && cardFakeNumber > 1)
							{
								DrawNumberOfCard(cardObject, numCards[indexTemp]);
							}
						}	
						indexTemp ++;
						break;
					}
				}
			}
		}		
	}
	
	/// <summary>
	/// Attaches up to three digit objects to the card, each parented so it moves with the card:
	/// hundreds at x - 6, tens at x - 10 and units at x - 14. For example, 123 gives 1, 2 and 3.
	/// For 105 the hundreds digit leaves 5, and hasHundreds forces a tens digit of 0, giving 1, 0
	/// and 5. Zero draws nothing and values above 999 show as 999.
	/// </summary>
	public static void DrawNumberOfCard(GameObject card, int number)
	{
		if (number == 0)
		{
			return;
		}
		if(number > 999)
		{
			number = 999;
		}
		Vector3 position = card.transform.position;
		bool hasHundreds = false;
		if(number >= 100)
		{
			hasHundreds = true;
			int o = number / 100;
			number -= o * 100;
			position = card.transform.position;
			position.x -= 6;
			position.y += 1;
			position.z -= 21;
			GameObject numCard = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), position, card.transform.rotation);
			numCard.transform.parent = card.transform;
			numCard.transform.localScale = new Vector3(0.5f, 1, 0.5f);
			ShadowEraCard.SetNumber(numCard, o);
		}
		if(number >= MAX_CARD_PER_PAGE || hasHundreds)
		{
			int j1 = number / MAX_CARD_PER_PAGE;
			number -= j1 * MAX_CARD_PER_PAGE;
			position = card.transform.position;
			position.x -= 10;
			position.y += 1;
			position.z -= 21;
			GameObject numCard = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), position, card.transform.rotation);
			numCard.transform.parent = card.transform;
			numCard.transform.localScale = new Vector3(0.5f, 1, 0.5f);
			ShadowEraCard.SetNumber(numCard, j1);
		}
		position = card.transform.position;
		int i2 = (number % MAX_CARD_PER_PAGE);
		position.x -= 14;
		position.y += 1;
		position.z -= 21;
		GameObject numCard2 = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), position, card.transform.rotation);
		numCard2.transform.parent = card.transform;
		numCard2.transform.localScale = new Vector3(0.5f, 1, 0.5f);
		ShadowEraCard.SetNumber(numCard2, i2);
	}		
	
	/// <summary>
	/// Rebuilds the deck fan from deck. An empty deck only clears the old objects. isDefault moves
	/// the focus to the middle card, deck.Count / 2.
	/// </summary>
	private void DrawDeck(bool isDefault)
	{
		for(int i = 0; i < deckCards.Count; i ++)
		{
			GameObject.Destroy(deckCards[i]);
		}
		deckCards.Clear();
		if(deck.Count <= 0)
		{
			return;
		}
		Vector3 position = new Vector3(0, 1, -58);
		Vector3 firstPos = new Vector3(0, 1, -58);
		float scale = 1;
		float scaleTrans = 1;
		int cardGap = deck.Count / 2;
		if(isDefault)
		{
			currentDeck = cardGap;
		}
		float xGap = 6f;
		if(((deck.Count / 2) * xGap) > 90)
		{
			xGap = 90f / (deck.Count / 2f);
		}
		List<int> deckTemp = new List<int>();
		// Same sort key as BuildLibrary without the Prophecies rule for numbers of 201 and above.
		for(int i = 0; i < deck.Count; i++)
		{
			bool check = false;
			CardNumberInfo thisCardInfo = ShadowEraCard.GetCardInfo(deck[i]);
			int thisCardValue = thisCardInfo.cardNumber * MAX_CARD_PER_PAGE;
			if(thisCardInfo.cardFlag == CardFlag.Foil)
				thisCardValue --;
			
			if(thisCardInfo.cardSet == CardSet.Prophecies)
			{
				thisCardValue += 10000;
			}
			
			for(int j = 0; j < deckTemp.Count; j ++)
			{
				CardNumberInfo cardInfoI = ShadowEraCard.GetCardInfo(deckTemp[j]);
				int cardIValue = cardInfoI.cardNumber * MAX_CARD_PER_PAGE;
				if (cardInfoI.cardFlag == CardFlag.Foil)
					cardIValue --;
				
				if(cardInfoI.cardSet == CardSet.Prophecies)
				{
					cardIValue += 10000;
				}
				
				if(cardIValue > thisCardValue)
				{
					deckTemp.Insert(j, deck[i]);
					check = true;
					break;
				}
			}
			
			if(!check)
			{
				deckTemp.Add(deck[i]);
			}
		}
		
		// deck is replaced by the sorted copy so that deck[i] and deckCards[i] refer to the same
		// card.
		deck = new List<int>(deckTemp);
		
		for(int i = 0; i < deck.Count; i++)
		{
			GameObject cardObject = (GameObject)GameObject.Instantiate(Resources.Load("BasicCard"));
			BasicCard sCard = cardObject.GetComponent<BasicCard>();
			
			sCard.SetCard(deck[i]);
			sCard.SetManager(gameObject);
			deckCards.Add(cardObject);
		}
		if(deck.Count == 0)
		{
			GameObject cardDefault = (GameObject)GameObject.Instantiate(Resources.Load("BasicCard"));
			BasicCard sCardDefault = cardDefault.GetComponent<BasicCard>();
			scale = 1.2f;
			scaleTrans = 1.2f;
			position = firstPos;
			cardDefault.gameObject.transform.localScale = new Vector3 (scale, 1, scaleTrans);
			cardDefault.gameObject.transform.position = position;
			sCardDefault.SetCard(0);
		}
		else
		{
			ScrollDeck();
		}
		
		DrawSelectEffect();
	}
	
	/// <summary>
	/// Lays out the fan with card i at x = (cardGap - i) * xGap, so the first card sits on the
	/// right. The gap shrinks so the half-width stays within 90: 40 cards give 20 * 6 = 120, so
	/// xGap becomes 4.5. Scale rises from 1 to 1.2 and height from 1 to 3 toward currentDeck, then
	/// falls away on the far side. The focused card is lifted an extra 0.5 and its neighbours 0.25.
	/// </summary>
	private void ScrollDeck()
	{
		Vector3 position = new Vector3(0, 1, -58);
		Vector3 firstPos = new Vector3(0, 1, -58);
		float scale = 1;
		float scaleTrans = 1;
		int cardGap = deckCards.Count / 2;
		float xGap = 6f;
		if(((deckCards.Count / 2) * xGap) > 90)
		{
			xGap = 90f / (deckCards.Count / 2f);
		}
		for(int i = 0; i < deckCards.Count; i ++)
		{
			if(i < currentDeck)
			{
				// This branch runs only when i < currentDeck, so currentDeck is at least 1 and the
				// division is defined. The other branch has i >= currentDeck and i < Count, so its
				// divisor is positive.
				scale = scaleTrans = 1f + (0.2f * (i)) / currentDeck;
				position = new Vector3(firstPos.x + ((cardGap - i)) * xGap, 3 - ((currentDeck - (i)) * 2f) / (currentDeck), firstPos.z);
			}else
			if(i >= currentDeck)
			{
				scale = scaleTrans = 1.2f - (0.2f * (i - currentDeck)) / (deckCards.Count - currentDeck);
				position = new Vector3(firstPos.x + ((cardGap - i)) * xGap, 3 - ((2f * (i - currentDeck)) / (deckCards.Count - currentDeck)), firstPos.z);
			}
			if(i == currentDeck - 1)
			{
				position.y += 0.25f;
			}
			if(i == currentDeck)
			{
				position.y += 0.5f;
			}
			if(i == currentDeck + 1)
			{
				position.y += 0.25f;
			}
			deckCards[i].transform.localScale = new Vector3 (scale, 1, scaleTrans);
			deckCards[i].gameObject.transform.position = position;
		}
		DrawSelectEffect();
	}
	
	/// <summary>
	/// Places the highlight just above the focused deck card, or moves it far off screen when the
	/// focus index is out of range.
	/// </summary>
	private void DrawSelectEffect()
	{
		selectEffect.transform.localScale = new Vector3(1.2f, 1f, 1.2f);
		Vector3 position;
		if(deckCards.Count > currentDeck)
		{
			position = deckCards[currentDeck].transform.position;
		} else 
		{
			position = new Vector3(300, 300, 300);
		}
		position.y += 0.01f;
		selectEffect.transform.position = position;
	}
	
	/// <summary>
	/// Shows the action for a zoomed card once its tween has finished and it has left its original
	/// spot. A library card can be chosen as a draft pick or as a deck card, and a deck card's
	/// button removes it from the deck.
	/// </summary>
	private void DrawButtons()
	{
		if(blockedInput && clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition)
		{
			int cardNumber = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
			if(cards.Contains(clickedLastCard))
			{
				if(state == StateEnum.chooseLibrary)
				{
					if(choosingTime > 0)
					{
						if(CheckCard(cardNumber)
						   && GUI.Button(new Rect (Screen.width / 2 - 57 * guiScale, Screen.height - 32 * guiScale, 115 * guiScale, 33 * guiScale), "CHOOSE", "bottom"))
						{
							clickedLastCard.transform.parent = null;
							sTween.moveTo(clickedLastCard, 0.5f, 0f, firstPosition);
							blockedInput = false;
							ChooseLibraryCard(cardNumber, true);
						}
					}
				}else
				if(state == StateEnum.chooseDeck)
				{
					if(choosingTime > 0)
					{
						// With an empty deck only a hero can start it, and it needs at least 29
						// compatible non-hero copies (ids above 20) in the library to reach 30
						// cards. Otherwise a message button shows, and clicking it sends the card
						// back.
						if(deck.Count <= 0)
						{
							CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumber);
							if(cardInfo.cardType == CardType.Hero)
							{
								int availableChoose = 0;
								for(int i = 0; i < library.Count; i ++)
								{
									if(library[i] > 20 && ShadowEraCard.CheckCard(cardNumber, library[i]))
									{
										availableChoose += numCards[i];
									}
								}
								if(availableChoose < 29)
								{
									string messageStr = "You can't get enough 30 cards with this hero";
									if(GUI.Button(new Rect(Screen.width/2 - 164 * guiScale, Screen.height - 55 * guiScale, 330 * guiScale, 45 * guiScale), messageStr, "button_box"))
									{
										clickedLastCard.transform.parent = null;
										sTween.moveTo(clickedLastCard, 0.5f, 0f, firstPosition);
										blockedInput = false;
									}
								}
								if(availableChoose >= 29 
								   && GUI.Button(new Rect (Screen.width / 2 - 57 * guiScale, Screen.height - 32 * guiScale, 115 * guiScale, 33 * guiScale), "CHOOSE", "bottom"))
								{
									clickedLastCard.transform.parent = null;
									sTween.moveTo(clickedLastCard, 0.5f, 0f, firstPosition);
									blockedInput = false;
									AddCardToDeck(cardNumber);
								}
							}
							
						}else
						if(CheckCard(cardNumber)
						   &&  GUI.Button(new Rect (Screen.width / 2 - 57 * guiScale, Screen.height - 32 * guiScale, 115 * guiScale, 33 * guiScale), "CHOOSE", "bottom"))
						{
							clickedLastCard.transform.parent = null;
							sTween.moveTo(clickedLastCard, 0.5f, 0f, firstPosition);
							blockedInput = false;
							AddCardToDeck(cardNumber);
						}
					}
				}
			}else
			if(deckCards.Contains(clickedLastCard))
			{
				if(CheckCard(cardNumber)
				   && GUI.Button(new Rect (Screen.width / 2 - 57 * guiScale, Screen.height - 32 * guiScale, 115 * guiScale, 33 * guiScale), "CHOOSE", "bottom"))
				{
					clickedLastCard.transform.parent = null;
					sTween.moveTo(clickedLastCard, 0.5f, 0f, firstPosition);
					blockedInput = false;
					RemoveCardFromDeck(cardNumber);
				}
				
			}
		}
		
		// Navigation is drawn only when no card is zoomed, dragged or moving and no header message
		// is open.
		if(blockedInput || isDrugged || sTween.IsMoving(clickedLastCard))
		{
			return;
		}
		if(HeaderMenu.IsShowingMessage())
		{
			return;
		}
		
		// buttonRight sits on the left edge and buttonLeft on the right. These lower-half buttons
		// page the library, and the upper-half pair built below scrolls the deck fan.
		Rect buttonRight = new Rect(0, Screen.height / 2 - 50 * guiScale, 25 * guiScale, 360 * guiScale);
		Rect buttonLeft = new Rect(Screen.width - 25 * guiScale, Screen.height / 2 - 50 * guiScale, 25 * guiScale, 360 * guiScale);

		if(Screen.width == 480 || Screen.width == 960) 
		{
			buttonRight.height = 320 * guiScale - (Screen.height/2 - 50 * guiScale);
			buttonLeft.height = buttonRight.height;
		}
		// Trims both tall buttons so they end at the bottom edge of the screen.
		if(buttonRight.y + buttonRight.height > Screen.height) 
		{
			buttonRight.height = Screen.height - buttonRight.y;
			buttonLeft.height = Screen.height - buttonLeft.y;
		}
		
		Rect buttonRightDeck = new Rect(0, 0, 25 * guiScale, Screen.height / 2 - 50 * guiScale);
		Rect buttonLeftDeck = new Rect(Screen.width - 25 * guiScale, 0, 25 * guiScale, Screen.height / 2 - 50 * guiScale);
		
		if(currentDeck > 0 && deckCards.Count > 0)
		{
			if(GUI.Button(buttonRightDeck, "<", "button_box_arial"))
			{
				currentDeck--;
				ScrollDeck();
			}
		}
		if(currentDeck < deckCards.Count - 1)
		{
			if(GUI.Button(buttonLeftDeck, ">", "button_box_arial"))
			{
				currentDeck++;
				ScrollDeck();
			}
		}
		
		if(currentPage > 0)
		{
			if(GUI.Button(buttonRight, "<", "button_box_arial") && !blockedInput)
			{
				currentPage--;
				DrawCards(currentPage);
			}
		}
		if(currentPage < maxPage)
		{
			if(GUI.Button(buttonLeft, ">", "button_box_arial") && !blockedInput)
			{
				currentPage++;
				DrawCards(currentPage);
			}
		}
		
	}
	
	private void DrawDeckButtons() 
	{
	}
	
	/// <summary>
	/// Moves one copy from library to deck. The card must be in library, since IndexOf returns -1
	/// otherwise and the numCards access throws. The page count is recomputed when the entry
	/// disappears and when a hero is added, and the page is pulled back if it now exceeds the last
	/// page.
	/// </summary>
	public void AddCardToDeck(int cardNumber)
	{
		deck.Add(cardNumber);
		if(numCards[library.IndexOf(cardNumber)] > 1)
		{
			numCards[library.IndexOf(cardNumber)] --;
			
			CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumber);
			if(cardInfo.cardType == CardType.Hero)
			{
				MaxPage();
			}
		}else
		{
			int index = library.IndexOf(cardNumber);
			numCards.RemoveAt(index);
			library.RemoveAt(index);
			MaxPage();
			if(currentPage > maxPage)
			{
				currentPage = maxPage;
			}
		}
		// DrawDeck re-sorts the deck and recentres the focus before the library page is redrawn.
		DrawDeck(true);
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Removing a hero clears the whole deck. Any other card is returned by expanding library into
	/// one id per copy, adding the card and regrouping. BuildLibrary resets the page to 0, and then
	/// one occurrence is removed from deck.
	/// </summary>
	public void RemoveCardFromDeck(int cardNumber)
	{
		CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumber);
		if(cardInfo.cardType == CardType.Hero)
		{
			ClearDeck();
		}else
		{
			List<int> cards = new List<int>();
			for(int i = 0; i < library.Count; i ++)
			{
				for(int j = 0; j < numCards[i]; j++)
				{
					cards.Add(library[i]);
				}
			}
			cards.Add(cardNumber);
			
			BuildLibrary(cards);
			deck.Remove(cardNumber);
		}
		DrawDeck(true);
		DrawCards(currentPage);
	}
	
	/// <summary>
	/// Empties the deck and restores the full drafted pool from ownLibrary, showing unusable cards
	/// again. BuildLibrary regroups the list it is given, so library's own contents can be passed
	/// back in.
	/// </summary>
	public void ClearDeck()
	{
		hideUnusable = false;
		deck.Clear();
		DrawDeck(true);
		library.Clear();
		library.AddRange(ownLibrary);
		
		BuildLibrary(library);
	}
	
	/// <summary>
	/// Records a draft pick and stops the timer. Card 0 skips all local changes, yet it is still
	/// reported when requestSV is set. The pick is appended to the player's entry in playerDecks
	/// and one copy is taken out of library. Only non-hero picks are also added to deck, where they
	/// show in the fan.
	/// </summary>
	public void ChooseLibraryCard(int cardNumber, bool requestSV)
	{
		cardSelect = cardNumber;
		choosingTime = 0f;
		if (cardNumber != 0)
		{   
			string player_Deck = string.Empty;
			for(int i = 0; i < library.Count; i ++)
			{	
				player_Deck += library[i] + ",";
			}
			Debug.Log ("Player Deck : " + player_Deck);
			playerDecks[ownIndex].Add(cardNumber);
			CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumber);
			int index = library.IndexOf(cardNumber);
			if(numCards[index] > 1)
			{
				numCards[index] --;
				if(cardInfo.cardType == CardType.Hero)
				{
					MaxPage();
				}
			}else
			{
				numCards.RemoveAt(index);
				library.RemoveAt(index);
				MaxPage();
				if(currentPage > maxPage)
				{
					currentPage = maxPage;
				}
			}

			if(cardInfo.cardType != CardType.Hero)
			{
				deck.Add(cardNumber);
				DrawDeck(true);
				DrawCards(currentPage);
			}
		}
		if (requestSV) 
		{
			GameManager.ChooseTourLibraryCard (GameManager.tid, ownIndex, cardNumber, currentPackIndex, currentCardIndex);
		}
	}
	
	/// <summary>
	/// Candidates are distinct library ids, so copy counts do not weight the choice.
	/// </summary>
	public void ChooseRandomLibraryCard()
	{
		choosingTime = 0f;
		int rand = Random.Range(0, library.Count - 1);
		int cardNumber = library[rand];
		ChooseLibraryCard(cardNumber, true);
	}
	
	/// <summary>
	/// Builds and submits a deck when time runs out. An empty deck first gets a random id from 1 to
	/// 20 that CheckCard accepts, which with an empty deck means a hero with enough compatible
	/// cards. The pool then holds one entry per copy of each usable non-hero id.
	/// </summary>
	public void ChooseRandomDeck()
	{
		choosingTime = 0;
		if(deck.Count == 0)
		{
			List<int> list = new List<int>();
			for(int i = 1; i <= 20; i++)
			{
				if(CheckCard(i))
				{
					list.Add(i);
				}
			}		
			int rand1 = Random.Range(0, list.Count);
			deck.Add(list[rand1]);
		}
		
		List<int> list1 = new List<int>();
		for(int i = 0; i < library.Count; i ++)
		{
			if(library[i] > 20 && CheckCard(library[i]))
			{
				for(int j = 0; j < numCards[i]; j ++)
				{
					list1.Add(library[i]);
				}
			}
		}
		
		List<int> overLimit = new List<int>();
		// Draws without replacement and re-checks each pick, because the four-copy limit in
		// CheckCard depends on what has already been added. Rejected copies are appended
		// afterwards, in order, only if the deck still has fewer than 30 cards.
		while(deck.Count < 30 && list1.Count > 0)
		{
			int rand1 = Random.Range(0, list1.Count);
			int pick = list1[rand1];
			list1.RemoveAt(rand1);
			if(CheckCard(pick))
			{
				deck.Add(pick);
			}
			else
			{
				overLimit.Add(pick);
			}
		}
		while(deck.Count < 30 && overLimit.Count > 0)
		{
			deck.Add(overLimit[0]);
			overLimit.RemoveAt(0);
		}
		
		// The deck is sent as a comma list with deck[0] first; it is neither sorted nor redrawn
		// here.
		string deckString = string.Empty + deck[0];
		for(int i = 1; i < deck.Count; i ++)
		{
			deckString += "," + deck[i];
		}
		
		GameManager.ChooseTourDeck(GameManager.tid, ownIndex, deckString);
	}
	
	/// <summary>
	/// Coroutine that polls every 0.01 seconds until GameManager.savedDecks has at least one entry.
	/// </summary>
	IEnumerator _Loadding()
	{
		while(GameManager.savedDecks.Count <= 0 )
		{
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	/// <summary>
	/// Callback for the OK message shown by OnGUI; it re-enables card input.
	/// </summary>
	public void OnOK()
	{
		blockedInput = false;
	}
	
	/// <summary>
	/// Advances both timers by the deltaTime the caller supplies. ChooseLibraryCard sets
	/// choosingTime to exactly 0, which stops the countdown until GoToNextTurn sets it again. The
	/// exact == 0 test below relies on that.
	/// </summary>
	public void Update (float deltaTime)
	{
		if (Input.GetKeyDown(KeyCode.Tab))
		{
			isCountDownTime = !isCountDownTime;
		}
		if(choosingTime > 0)
		{
			choosingTime -= deltaTime;
			if(choosingTime <= 0)
			{
				if(state == StateEnum.chooseLibrary)
				{
					choosingTime = 0;
					isGetRandomCard = true;
					ChooseRandomLibraryCard();
				}else
				if(state == StateEnum.chooseDeck)
				{
					ChooseRandomDeck();
				}
			}
		}
		if(checkTime > 0)
		{
			checkTime -= deltaTime;
			if(checkTime <= 0)
			{
				if(message != string.Empty)
				{
					message = string.Empty;
					if(choseCardObject != null)
					{
						GameObject.Destroy(choseCardObject);
					}
				}
				// After a library pick, the next round is requested every three seconds until
				// GoToNextTurn sets a new timer.
				if(state == StateEnum.chooseLibrary && choosingTime == 0 )
				{
					GameManager.GetLibraryCard(currentCardIndex);
				}
				checkTime = 3f;
			}
		}

	}
	
	/// <summary>
	/// choseCards is a '#' list with one pick per pack, in pack order, where 0 means no pick; it
	/// must have at least currentPacks.Count entries. Each pick removes one copy from its pack. The
	/// same pack index passes packs on, a different one opens that segment of every raw pack
	/// string, and 6 ends the draft.
	/// </summary>
	public void GoToNextTurn(string choseCards, int nextPack, int nextCard)
	{
		ResetStateFilterCombox();
		string[] cStr = choseCards.Split('#');
		List<int> cChooses = new List<int>();
		for(int i = 0; i < cStr.Length; i ++)
		{
			cChooses.Add(int.Parse(cStr[i]));
		}
		int thisPackNum = currentPacks.Count;
		for(int i = 0; i < thisPackNum; i ++)
		{
			if(cChooses[i] != 0)
			{
				currentPacks[i].Remove(cChooses[i]);
			}
		}
		// GetRandomPacksString also writes the current pack contents back into randomPacks, so
		// this log call changes state as well as printing it.
		Debug.Log ("RandomPack : " + GetRandomPacksString());
		string currentPackString = string.Empty;
		for (int j = 0; j < library.Count; j++) 
		{
			currentPackString += library[j] + ",";
		}
		Debug.Log ("Current Pack: " + currentPackString);
		
		List<List<int>> tmpPacks = new List<List<int>>();
		// On an even pack index player i receives pack i + 1, and on an odd one pack i - 1,
		// wrapping around. With 4 players and an even index, player 3 receives pack 0.
		if(nextPack == currentPackIndex)
		{
			for(int i = 0; i < thisPackNum; i ++)
			{
				List<int> cList = new List<int>();
				//Right
				if(currentPackIndex % 2 == 0)
				{
					cList.AddRange(currentPacks[(i + 1)% thisPackNum]);
				}
				//Left
				else
				{
					cList.AddRange(currentPacks[(i + thisPackNum - 1)% thisPackNum]);
				}
				tmpPacks.Add(cList);
			}
			currentPacks.Clear();
			currentPacks.AddRange(tmpPacks);
		}else
		{
			// Pack index 6 switches to deck building, with a pool of the non-hero picks in deck
			// plus ids 1 to 20 and a 180-second timer.
			if(nextPack == 6)
			{
				state = StateEnum.chooseDeck;
				ownLibrary.AddRange(deck);
				for(int i = 1; i <= 20; i ++)
				{
					ownLibrary.Add(i);
				}
				
				deck.Clear();
				DrawDeck(true);
				BuildLibrary(ownLibrary);
				choosingTime = 180;
				return;
			}
			currentPackIndex = nextPack;
			currentPacks.Clear();
			for(int i = 0; i < thisPackNum; i ++)
			{
				string[] cStr1 = randomPacks[i].Split('#');
				string[] ownStr = cStr1[currentPackIndex].Split(',');
				List<int> __cards = new List<int>();
				for (int j = 0; j < ownStr.Length; j ++)
					__cards.Add(int.Parse(ownStr[j]));					
				currentPacks.Add(__cards);
			}
		}
		
		currentCardIndex = nextCard;
		// The pick timer shrinks by 2 seconds per pick with a 10-second floor: pick 0 gives 35,
		// pick 5 gives 25 and pick 13 would give 9, raised to 10.
		int gapColldown = 35 - 2*currentCardIndex;
		if (isCountDownTime == false) 
		{
			choosingTime = gapColldown >= 10 ? gapColldown : 10;
		}
		else
		{
			choosingTime = Random.Range(1f, 1f);
		}
		
		
		Time_Out = (int)choosingTime;
		List<int> __cs = new List<int>();
		// The library is rebuilt from a copy of the pack now held by this player.
		__cs.AddRange(currentPacks[ownIndex]);
		BuildLibrary(__cs);
		blockedInput = false;
	}
	
	/// <summary>
	/// Writes each pack's remaining cards into segment currentPackIndex of its raw string and joins
	/// the packs with "&amp;&amp;&amp;", the inverse of the constructor's parsing. For example,
	/// "1,2,3#4,5" with index 0 and cards 2 and 3 left becomes "2,3#4,5", and an emptied pack
	/// leaves an empty segment.
	/// </summary>
	public string GetRandomPacksString()
	{
		for(int i = 0; i < randomPacks.Count; i ++)
		{
			string[] cStr = randomPacks[i].Split('#');
			string cIndex = string.Empty;
			for(int j = 0; j < currentPacks[i].Count; j ++)
			{
				if(j < currentPacks[i].Count - 1)
				{
					cIndex += currentPacks[i][j] + ",";
				}else
				{
					cIndex += currentPacks[i][j];
				}
			}
			cStr[currentPackIndex] = cIndex;
			
			string concatString = string.Empty;
			for(int j = 0; j < cStr.Length; j ++)
			{
				if(j < cStr.Length - 1)
				{
					concatString += cStr[j] + "#";
				}else
				{
					concatString += cStr[j];
				}
			}
			
			randomPacks[i] = concatString;
		}
		
		string retStr = string.Empty;
		for(int i = 0; i < randomPacks.Count; i ++)
		{
			if(i < randomPacks.Count - 1)
			{
				retStr += randomPacks[i] + "&&&";
			}else
			{
				retStr += randomPacks[i];
			}
		}
		return retStr;
	}
	
	/// <summary>
	/// Draws the type filter menus, hidden during deck building until a hero is chosen. gapBT
	/// scales 230 by screen height over 620, so a height of 1240 gives 460. Top-level choices set
	/// type and redraw. The ally and ability sub-choices change only their label strings, which
	/// CheckCard reads just to decide whether a filter is active.
	/// </summary>
	public void DrawSearchCardType(int guiScale)
	{
		if(deck.Count <= 0 && state == StateEnum.chooseDeck)
		{
			return;
		}

		int gapBT = 230;
		float temp = Screen.height / 620f;
		gapBT = (int)(gapBT * temp);
		
		if (GUI.Button (new Rect (30*guiScale, gapBT + 20, 55 * guiScale, 25 * guiScale), strTypeSearch, "button_box")) 
		{
			showComboxTypeSearch = !showComboxTypeSearch;
		}
		if (showComboxTypeSearch)
		{
			if (GUI.Button (new Rect (30 * guiScale + 20, gapBT + 40, 55 * guiScale, 25 * guiScale), "all", "button_box")) 
			{
				type = TypeSearch.all;
				strTypeSearch = "all";
				ReDrawCards();
				showComboxTypeSearch = false;
				showBtTypeAllies = false;
				showBtTypeAbility = false;
			}
			if (GUI.Button (new Rect (30 * guiScale + 20, gapBT + 60, 55 * guiScale, 25 * guiScale), "allies", "button_box")) 
			{	
				type = TypeSearch.allies;
				strTypeSearch = "allies";
				ReDrawCards();
				showComboxTypeSearch = false;
				showBtTypeAllies = true;
				showBtTypeAbility = false;
				strTypeAllies = "all allies";
			}
			if (GUI.Button (new Rect (30*guiScale + 20, gapBT + 80, 55 * guiScale, 25 * guiScale), "abilities", "button_box")) 
			{
				type = TypeSearch.abilities;
				strTypeSearch = "abilities";
				ReDrawCards();
				showComboxTypeSearch = false;
				showBtTypeAllies = false;
				showBtTypeAbility = true;
				strTypeAblity = "all abilities";
			}
			
			if (GUI.Button (new Rect (30 * guiScale + 20, gapBT + 100, 55 * guiScale, 25 * guiScale), "armor", "button_box")) 
				{
				type = TypeSearch.armors;
				strTypeSearch = "armor";
					ReDrawCards();
				showComboxTypeSearch = false;
				
				}
			
			if (GUI.Button (new Rect (30 * guiScale + 20, gapBT + 120, 55 * guiScale, 25 * guiScale), "weapons", "button_box")) 
				{
				type = TypeSearch.weapons;
				strTypeSearch = "weapons";
					ReDrawCards();
				showComboxTypeSearch = false;
				
				}
		}
		
		if (showBtTypeAllies) 
		{
			if (GUI.Button (new Rect (30 * guiScale + 80, gapBT + 20, 100 * guiScale, 25 * guiScale),strTypeAllies, "button_box")) 
			{
				showComboxTypeSearch = false;
				showComboxTypeAllies = !showComboxTypeAllies;
			}
			if (showComboxTypeAllies)
			{
				if (GUI.Button (new Rect (30 * guiScale + 100, gapBT + 40, 100 * guiScale, 25 * guiScale), "all allies", "button_box")) 
				{
					strTypeAllies = "all allies";
					ReDrawCards();
					showComboxTypeAllies = false;
				}
				if (GUI.Button (new Rect (30 * guiScale + 100, gapBT + 60, 100 * guiScale, 25 * guiScale), "human allies", "button_box")) 
				{
					strTypeAllies = "Human Allies";
					ReDrawCards();
					showComboxTypeAllies = false;
				}
				if (GUI.Button (new Rect (30 * guiScale + 100, gapBT + 80, 100 * guiScale, 25 * guiScale), "shadow allies", "button_box")) 
				{
					strTypeAllies = "shadow allies";
					ReDrawCards();
					showComboxTypeAllies = false;
				}
				if (GUI.Button (new Rect (30 * guiScale + 100, gapBT + 100, 100 * guiScale, 25 * guiScale), "other allies", "button_box")) 
				{
					strTypeAllies = "other allies";
					ReDrawCards();
					showComboxTypeAllies = false;
				}
			}
		}
		
		if (showBtTypeAbility) 
		{
			if (GUI.Button (new Rect (30 * guiScale + 80, gapBT + 20, 130 * guiScale, 25 * guiScale),strTypeAblity, "button_box")) 
			{
				showComboxTypeSearch = false;
				showComboxTypeAllies = false;
				showComboxTypeAbility = !showComboxTypeAbility;
			}
			
			if (showComboxTypeAbility) 
			{
				int gap = 20;
				int height = gapBT + (2 * gap);
				if (GUI.Button (new Rect (30 * guiScale + 100, height , 100 * guiScale, 25 * guiScale), "all", "button_box")) 
				{
					strTypeAblity = "all abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				height += gap;
				if (GUI.Button (new Rect (30 * guiScale + 100, height, 100 * guiScale, 25 * guiScale), "elemental", "button_box")) 
				{
					strTypeAblity = "elemental abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				height += gap;
				if (GUI.Button (new Rect (30 * guiScale + 100, height, 100 * guiScale, 25 * guiScale), "human", "button_box")) 
				{
					strTypeAblity = "human abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				height += gap;
				if (GUI.Button (new Rect (30 * guiScale + 100, height, 100 * guiScale, 25 * guiScale), "mage spells", "button_box")) 
				{
					strTypeAblity = "mage Spells";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				height += gap;
				if (GUI.Button (new Rect (30 * guiScale + 100, height, 100 * guiScale, 25 * guiScale), "neutral", "button_box")) 
				{
					strTypeAblity = "neutral abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				height += gap;
				if (GUI.Button (new Rect (30 * guiScale + 100, height, 100 * guiScale, 25 * guiScale), "priest", "button_box")) 
				{
					strTypeAblity = "priest abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				height += gap;
				if (GUI.Button (new Rect (30 * guiScale + 100, height, 100 * guiScale, 25 * guiScale), "rogue", "button_box")) 
				{
					strTypeAblity = "rogue abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				height += gap;
				if (GUI.Button (new Rect (30 * guiScale + 100, height, 100 * guiScale, 25 * guiScale), "shadow", "button_box")) 
				{
					strTypeAblity = "shadow abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				height += gap;
				if (GUI.Button (new Rect (30 * guiScale + 100, height, 100 * guiScale, 25 * guiScale), "warrior", "button_box")) 
				{
					strTypeAblity = "warrior abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
				height += gap;
				if (GUI.Button (new Rect (30 * guiScale + 100, height, 100 * guiScale, 25 * guiScale), "valnotec", "button_box")) 
				{
					strTypeAblity = "valnotec abilities";
					ReDrawCards();
					showComboxTypeAbility = false;
				}
			}
		}
		
	}
	
	/// <summary>
	/// The "all" type shows unusable cards and any other type hides them. The page is reset and the
	/// page count recomputed before redrawing, since the filter changes how many cards show.
	/// </summary>
	private void ReDrawCards()
	{
		if (type == TypeSearch.all) 
		{
			hideUnusable = false; 
		} 
		else 
		{
			hideUnusable = true;
		}
		DrawDeck(true);
		currentPage = 0;
		MaxPage();
		DrawCards(currentPage);
	}
	/// <summary>
	/// While a message is set, only that message button is drawn, and clicking it dismisses the
	/// message and its card. Otherwise the buttons and filters are drawn first, and the phase
	/// header and counters are skipped while a card is zoomed, dragged or moving or a header
	/// message is open.
	/// </summary>
	public void OnGUI ()
	{
		if(!HeaderMenu.CanDrawOtherGUI())
		{
			return;
		}
		
		guiScale = GameManager.GetGUIScale();
		
		GUISkin GUIS = GameManager.GetGUISkin();
		
		if(message != string.Empty)
		{
			if(GUI.Button(new Rect(Screen.width/2 - 110 * guiScale, Screen.height * 0.9f, 250 * guiScale, 55 * guiScale), message, "button_box"))
			{
				message = string.Empty;
				if(choseCardObject != null)
				{
					choseCardObject.transform.parent = null;
					GameObject.Destroy(choseCardObject);
				}
			}
		}else
		{
			DrawButtons();
			DrawDeckButtons();
			DrawSearchCardType(guiScale);
			if(blockedInput || isDrugged || sTween.IsMoving(clickedLastCard))
			{
				return;
			}
			
			int buttonPadding = (Screen.width - 180 * guiScale) / 2;
			int gapBT = 230;
			float temp = Screen.height / 620f;
			gapBT = (int)(gapBT * temp);
			if(HeaderMenu.IsShowingMessage())
			{
				return;
			}
				if(state == StateEnum.chooseLibrary)
				{
					GUI.Label(new Rect(buttonPadding + 60 * guiScale, gapBT + 25 * guiScale, 55 * guiScale, 25 * guiScale), ((int)(Mathf.Round(choosingTime))) + " s");
					GUILayout.BeginArea(new Rect(0, gapBT, Screen.width, 50 * guiScale));
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					if(choosingTime > 0)
					{
						GUILayout.Label("CHOOSING CARDS FOR YOUR LIBRARY");
					}else
					{
						GUILayout.Label("CARD SELECTED : " + cardSelect);
					}
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.EndArea();
					
					string strNumCard = string.Empty;
					if(deck.Count > 0)
					{
						strNumCard = deck.Count.ToString() + " card";
						if(deck.Count > 1)
						{
							strNumCard += "s";
						}
						GUI.Label(new Rect(Screen.width - 90 * guiScale, gapBT + 3 * guiScale, 80 * guiScale, 23 * guiScale), strNumCard);
					}
				}
				else if (state == StateEnum.chooseDeck)
				{
					bool temp1 = hideUnusable;
					GUILayout.BeginArea(new Rect(0, gapBT, Screen.width, 50 * guiScale));
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label("CHOOSING CARDS FOR YOUR DECK: " + ((int)(Mathf.Round(choosingTime))) + " s");
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.EndArea();
					// Changing the toggle resets the filters and redraws from page 0 with a fresh
					// page count.
					hideUnusable = GUI.Toggle(new Rect(30 * guiScale, gapBT, 120 * guiScale, 25 * guiScale), hideUnusable, "Hide Unusable");
					if(temp1 != hideUnusable)
					{
						ResetStateFilterCombox();
						currentPage = 0;
						MaxPage();
						DrawCards(currentPage);
					}
					if(deck.Count >= 1)
					{
						if(GUI.Button(new Rect(buttonPadding, gapBT + 22 * guiScale, 55 * guiScale, 25 * guiScale), "CLEAR", "button_box") && !blockedInput)
						{
							ClearDeck();
						}
						if (!GameManager.isOffline)
						{
							if(GUI.Button(new Rect(buttonPadding + 60 * guiScale, gapBT + 22 * guiScale, 55 * guiScale, 25 * guiScale), "OK", "button_box") && !blockedInput)
							{
								// Submitting needs at least 30 cards; the message's OK runs OnOK.
								// The OK button is not drawn when GameManager.isOffline is set.
								if(deck.Count < 30)
								{
									HeaderMenu.ShowMessageOK("You must have 30 cards at least.", OnOK);
								}else
								{
									choosingTime = 0;
									string deckString = string.Empty + deck[0];
									for(int i = 1; i < deck.Count; i ++)
									{
										deckString += "," + deck[i];
									}
									GameManager.ChooseTourDeck(GameManager.tid, ownIndex, deckString);
								}
							}
						}
					}
					string strNumCard = string.Empty;
					if(deck.Count > 1)
					{
						strNumCard = deck.Count.ToString() + " card";
						if(deck.Count > 1)
						{
							strNumCard += "s";
						}
						GUI.Label(new Rect(Screen.width - 90 * guiScale, gapBT + 3 * guiScale, 80 * guiScale, 23 * guiScale), strNumCard);
					}else
					if(deck.Count == 1)
					{
						int availableChoose = 0;
						for(int i = 0; i < library.Count; i ++)
						{
							if(library[i] > 20 && ShadowEraCard.CheckCard(deck[0], library[i]))
							{
								availableChoose += numCards[i];
							}
						}
						strNumCard = "Available choose:" + availableChoose + " card(s)";
						GUI.Label(new Rect(Screen.width - 200 * guiScale, gapBT  + 3 * guiScale, 200 * guiScale, 23 * guiScale), strNumCard);
					}
				}
		}
	}
	/// <summary>
	/// Returns every filter menu to "all" and closes them; the hideUnusable value is left
	/// unchanged.
	/// </summary>
	private void ResetStateFilterCombox()
	{
		type = TypeSearch.all;
		showBtTypeAbility = false;
		showBtTypeAllies = false;
		showComboxTypeSearch = false;
		showComboxTypeAllies = false;
		showComboxTypeAbility = false;
		strTypeSearch = "all";
		strTypeAllies = "all allies";
		strTypeAblity = "all abilities";
	}
	
	public void OnMouseEnter(GameObject card)
	{
		if(message != string.Empty)
		{
			return;
		}
	}
	
	public void OnMouseOver(GameObject card)
	{
	}
	
	/// <summary>
	/// Projects the pointer onto a horizontal plane through the manager object and keeps the offset
	/// to the card, so dragging does not snap the card's centre to the pointer. Also remembers
	/// where the card started.
	/// </summary>
	public void OnMouseDown(GameObject card)
	{
		if(message != string.Empty)
		{
			return;
		}
		if(!blockedInput)
		{
			Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			Plane hPlane = new Plane(Vector3.up, gameObject.transform.position);
			float distance;
			hPlane.Raycast(mouseRay, out distance);
			Vector3 target = mouseRay.GetPoint(distance);
			clickOffset = card.transform.position - target;
			firstPosition = card.transform.position;
			
		}
		isDrugged = false;
	}
	
	/// <summary>
	/// Drags only during deck building, with the card held at height 4. A move that leaves x or z
	/// equal to the start is not treated as a drag. Any other move sets isDrugged so OnMouseUp
	/// handles a drop.
	/// </summary>
	public void OnMouseDrag(GameObject card)
	{
		Debug.LogError("OnMouseDrag (GameObject card)");
		if(message != string.Empty)
		{
			return;
		}
		Debug.LogError("(message != )");
		if(state == StateEnum.chooseLibrary)
		{
			return;
		}
		
		Debug.LogError("state == StateEnum.chooseLibrary");
		Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		Debug.DrawRay(mouseRay.origin, mouseRay.direction * 150, Color.yellow);
		
		Plane hPlane = new Plane(Vector3.up, gameObject.transform.position);
		float distance;
		hPlane.Raycast(mouseRay, out distance);
		Vector3 target = mouseRay.GetPoint(distance);
		
		if(!blockedInput)
		{
			lastPosition = new Vector3(target.x + clickOffset.x, 4f, target.z + clickOffset.z);
			card.transform.position = lastPosition;
			
			if(deckCards.Contains(card))
			{
				selectEffect.transform.position = lastPosition;
			}
			
			if(lastPosition.x == firstPosition.x || lastPosition.z == firstPosition.z)
			{
				isDrugged = false;
				return;
			}
		}
		isDrugged = true;
	}
	
	/// <summary>
	/// Ignores card 0. A plain click on an unfocused deck card only focuses it, while any other
	/// plain click parents the card to the camera, zooms it and blocks input. A second click on the
	/// zoomed card sends it back. A drag onto the deck area (z between -90 and -20, around the fan
	/// at z -58) adds a usable library card. A deck card dragged out is removed.
	/// </summary>
	public void OnMouseUp(GameObject card)
	{
		if(message != string.Empty)
		{
			return;
		}
		int cardNumber = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
		if(cardNumber == 0)
		{
			return;
		}
		if(!blockedInput && !isDrugged)
		{
			if(!sTween.IsMoving(card))
			{
				int index = deckCards.IndexOf(card);
				if(index >= 0 && currentDeck != index)
				{
					currentDeck = index;
					ScrollDeck();
					return;
				}
				firstPosition = card.transform.position;
				card.transform.parent = Camera.main.transform;
				sTween.moveTo(card, 0.5f, 0f, CameraControl.GetShowCardPos()); 
				if(deckCards.Contains(card))
				{
					sTween.scaleTo(card, 0.5f, 0f,1,1,1);
					selectEffect.transform.parent = Camera.main.transform;
					sTween.moveTo(selectEffect, 0.5f, 0f, CameraControl.GetShowCardPos()); 
					sTween.scaleTo(selectEffect, 0.5f, 0f, 1,1,1);
				}
				blockedInput = true;
				clickedLastCard = card;
			}
		}else
		if(blockedInput && clickedLastCard == card)
		{
			if(!sTween.IsMoving(card))
			{
				card.transform.parent = null;
				sTween.moveTo(card, 0.5f, 0f, firstPosition);
				if(deckCards.Contains(card))
				{
					sTween.scaleTo(card, 0.5f, 0f, 1.2f, 1.2f, 1.2f);
					selectEffect.transform.parent = null;
					sTween.moveTo(selectEffect, 0.5f, 0f, firstPosition);
					sTween.scaleTo(selectEffect, 0.5f, 0f, 1.2f, 1.2f, 1.2f);
				}
				blockedInput = false;
			}
		}else
		if(!blockedInput && isDrugged)	//Click them vao deck
		{
			Debug.LogError(lastPosition.z);
			if(lastPosition.z > -90 && lastPosition.z < -20 && CheckCard(cardNumber))
			{
				if(deckCards.Contains(card))
				{
					sTween.moveTo(card, 0.5f, 0f, firstPosition);
					sTween.moveTo(selectEffect, 0.5f, 0f, firstPosition);
				}else
				{
					AddCardToDeck(cardNumber);
				}
			}else
			if(deckCards.Contains(card))
			{
				RemoveCardFromDeck(cardNumber);
			}else
			{
				sTween.moveTo(card, 0.5f, 0f, firstPosition);
				sTween.moveTo(selectEffect, 0.5f, 0f, firstPosition);
			}
		}
		isDrugged = false;
	}
	
	/// <summary>
	/// The library phase allows every card unless a filter is active. Deck building with an empty
	/// deck allows only a hero with at least 29 compatible copies of ids above 20 in library.
	/// Otherwise it rejects heroes, enforces a four-copy limit, and requires compatibility with
	/// deck[0] plus any active filter.
	/// </summary>
	private bool CheckCard(int cardNumberAndSet)
	{
		CardNumberInfo cardInfo = ShadowEraCard.GetCardInfo(cardNumberAndSet);
		
		if(state == StateEnum.chooseLibrary)
		{
			if(strTypeSearch != "all" || strTypeAllies != "all allies" || strTypeAblity != "all Abilities")
			{
				return ShadowEraCard.filterCards(cardInfo.cardNumber, cardInfo.cardSet, this.type) ;
			}
			return true;
		}else
		if(state == StateEnum.chooseDeck)
		{
			if(deck.Count == 0)//Chon nhan vat
			{
				if(cardInfo.cardType == CardType.Hero)
				{
					int availableChoose = 0;
					for(int i = 0; i < library.Count; i ++)
					{
						if(library[i] > 20 && ShadowEraCard.CheckCard(cardInfo.cardNumber, library[i]))
						{
							availableChoose += numCards[i];
						}
					}
					
					if(availableChoose >= 29)
					{
						return true;
					}
				}
				return false;
			}else
			{
				if(cardInfo.cardType == CardType.Hero)
				{
					return false;
				}
				int countCard = deck.FindAll(delegate(int obj) {return obj == cardNumberAndSet;}).Count;
				
				// A foil id is counted together with the id 1000 below it and a plain id with the
				// id 1000 above. Two of each already in the deck make 4, so a fifth is rejected.
				if(cardInfo.cardFlag == CardFlag.Foil)
				{
					countCard += deck.FindAll(delegate(int obj) {return obj == cardNumberAndSet - 1000;}).Count;
				}else
				{
					countCard += deck.FindAll(delegate(int obj) {return obj == cardNumberAndSet + 1000;}).Count;
				}
				
				if(countCard >= 4)
				{
					return false;
				}
				if (strTypeSearch != "all" || strTypeAllies != "all allies" || strTypeAblity != "all Abilities") 
				{
					return ShadowEraCard.CheckCard(deck[0], cardNumberAndSet) && ShadowEraCard.filterCards (cardInfo.cardNumber, cardInfo.cardSet, this.type);
				}
				return ShadowEraCard.CheckCard(deck[0], cardNumberAndSet);
			}
		}
		return false;
	}
}
