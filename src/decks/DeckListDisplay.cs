/*
 * Shows a player's deck four cards at a time and lets the player page through it with NEXT and
 * PREV buttons. All state is static and shared between the static entry points and the OnGUI
 * instance. ShowDeck or a deferred request from DeckToDisplay(card) takes a snapshot of the deck.
 * DeckToDisplay(int) then moves the visible cards out of the GameModel deck into displayCard and
 * puts the rest back. UpdateMat moves the mat object toward the camera while the deck is open, and
 * CloseDeck returns everything.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DeckListDisplay : MonoBehaviour {
	protected static Gameplay game;
	
	/// <summary>
	/// Snapshot of the deck in GameModel order, taken when the deck is opened. firstDisplayCard
	/// indexes it, and display runs from that index downward.
	/// </summary>
	private static List<ShadowEraCard> deckCard = new List<ShadowEraCard>();
	
	public static List<ShadowEraCard> displayCard = new List<ShadowEraCard>();
	public static ShadowEraCard abilityCard = null;
	
	/// <summary>
	/// Copy of the highlighted cards taken on each DeckToDisplay call; OnGUI restores it while the
	/// game is in the target state.
	/// </summary>
	public static List<ShadowEraCard> savedHighlightedCards = new List<ShadowEraCard>();
	
	private static GameObject Deck;
	
	public static int side;
	
	private int guiScale;
	private static int firstDisplayCard;
	
	private static int cardSide;
	
	private bool isShowingCard;
	public static bool isShowingDeck;
	
	private static bool isSelect = false;
	public static ShadowEraCard targetedCard = null;
	
	/// <summary>
	/// The statics outlive any instance, so each new instance resets them here.
	/// </summary>
	void Start() {				
		Deck = null;
		deckCard = new List<ShadowEraCard>();
		displayCard = new List<ShadowEraCard>();
		firstDisplayCard = 0;
		cardSide = 0;
		isShowingDeck = false;
	}

	void Update () {
		if (game == null) {
			game = Gameplay.Instance;
		}
		
		ShadowEraCard card = game.clickedCard;
		
		guiScale = GameManager.GetGUIScale();
		
		if (card != null) {
			isShowingCard = true;
		}
		
		// Clearing the clicked card while the deck is open lets OnGUI draw the paging buttons
		// again.
		if (isShowingDeck && card == null) {
			isShowingCard = false;
		}
	}
	
	public void OnGUI() {
		GameManager.GetNewGUISkin();
		if (game.blockedInput || game.blockedInputCountdown > 0) {
			return;
		}
		
		//show deck
		if (isSelect) {
			isSelect = false;
			DeckToDisplay(-1);
			deckCard.Clear();
			cardSide = side;
			Deck = GameObject.Find("GraveyardDisplay");
			int deckCount = (side == 0) ? GameModel.DeckCount() : GameModel.EnemyDeckCount();
			for (int i = 0; i < deckCount; i++) {
				deckCard.Add((side == 0) ? GameModel.GetDeck(i) : GameModel.GetEnemyDeck(i));
			}
			firstDisplayCard = deckCard.Count-1;
			DeckToDisplay(firstDisplayCard);
			game.UpdateHand();
			UpdateMat(1);
			
			if (GameModel.CurGameState() == GameState.GameStateType.target) {
				GameModel.gameData.highlightedCards.Clear();
				for (int i = 0; i < savedHighlightedCards.Count; i++) {
					GameModel.gameData.highlightedCards.Add(savedHighlightedCards[i]);
				}
				game.DrawHighlightedCards();
			}
		}
		
		if (isShowingDeck && !isShowingCard) {
			Rect doneButton = new Rect(Screen.width-115*guiScale, Screen.height*3f/4f, 115*guiScale, 35*guiScale);
			Rect nextButton = new Rect(Screen.width/2f, Screen.height*3f/4f, 115*guiScale, 35*guiScale);
			Rect prevButton = new Rect(Screen.width/2f-nextButton.width, Screen.height*3f/4f, 115*guiScale, 35*guiScale);
			
			if (GameModel.CurGameState() == GameState.GameStateType.target) {
				GameModel.gameData.highlightedCards.Clear();
				for (int i = 0; i < savedHighlightedCards.Count; i++) {
					GameModel.gameData.highlightedCards.Add(savedHighlightedCards[i]);
				}
				game.DrawHighlightedCards();
			}
			
			// The && chain means a button is only drawn when the index test passes. With 10 cards
			// the top goes from 9 down to 4, where the next click shows indices 3 to 0, and 3-4 <
			// 0 stops further paging.
			if (deckCard.Count > 0 && firstDisplayCard-4 >= 0
					&& GUI.Button(nextButton, "NEXT") && GameModel.DeckContains(deckCard[0])) {
				firstDisplayCard--;
				DeckToDisplay(firstDisplayCard);
			}
			// PREV moves the window back up until the top is the snapshot's last card.
			if (firstDisplayCard < deckCard.Count-1
					&& GUI.Button(prevButton, "PREV") && GameModel.DeckContains(deckCard[deckCard.Count-1])) {
				firstDisplayCard++;
				DeckToDisplay(firstDisplayCard);
			}
			
			// DONE appears only once the ability card has no targets left. The move is recorded
			// and the deck closed before the ability runs.
			if (abilityCard != null && abilityCard.GetAbilityTargets().Count == 0
					&& !isSelect && GUI.Button(doneButton, "DONE")) {
				GameManager.RecordMove(GameManager.MoveTypeEnum.cast, null);
				CloseDeck();
				abilityCard.OnUseAbility();
			}
		}
	}
	
	/// <summary>
	/// Does nothing when no deck is shown. Otherwise it undoes the display and adds 15 to
	/// mpTurnTime.
	/// </summary>
	public static void CloseDeck() {
		if (isShowingDeck) {
			UpdateMat(0);
			DeckToDisplay(-1);
			isShowingDeck = false;
			GameManager.mpTurnTime += 15;
			GameModel.UnhighlightCards();
		}
	}
	
	public static void ShowDeck(int playerSide) {
		// Opening is refused while input is blocked, while a deck is already open, when the
		// current side is not 0, or while observing.
		if (game.blockedInput || game.blockedInputCountdown > 0
				|| isShowingDeck || GameModel.CurSide() != 0 || GameManager.mpIsObserving) {
			return;
		}
		side = playerSide;
		game.HideCard();
		deckCard.Clear();
		cardSide = side;
		if (side == 0 && GameModel.DeckCount() > 0) {
			Deck = GameObject.Find("GraveyardDisplay");
			for (int i = 0; i < GameModel.DeckCount(); i++) {
				deckCard.Add(GameModel.GetDeck(i));
			}
		} else if (side == 1 && GameModel.EnemyDeckCount() > 0) {
			Deck = GameObject.Find("EnemyGraveyardDisplay");
			for (int i = 0; i < GameModel.EnemyDeckCount(); i++) {
				deckCard.Add(GameModel.GetEnemyDeck(i));
			}
		}
		
		// If the chosen side's deck is empty, nothing opens and isShowingDeck stays false.
		if (deckCard.Count > 0) {
			firstDisplayCard = deckCard.Count-1;
			DeckToDisplay(firstDisplayCard);
			isShowingDeck = true;
			game.UpdateHand();
			UpdateMat(1);
		}
	}
	
	/// <summary>
	/// State 1 parents the mat to the camera and tweens it in front. Any other state unparents it
	/// and sends it back. The z target -66-170*cardSide gives -66 for side 0 and -236 for side 1.
	/// </summary>
	public static void UpdateMat(int state) {
		if (Deck == null) {
			return;
		}
		
		if (state == 1) {
			sTween.stop(Deck);
			Deck.transform.parent = Camera.main.transform;
			sTween.moveTo(Deck, 0.5f, 0.05f, 0f, 0f, 112f);
			sTween.rotateTo(Deck, 0f, 0f, 90f, 180f, 0f);
			sTween.scaleTo(Deck, 0.5f, 0f, 17f, 2f, 7f);
		} else {
			sTween.stop(Deck);
			Deck.transform.parent = null;
			sTween.moveTo(Deck, 0.5f, 0f, -168f, -1f, (-66-170*cardSide));
			sTween.rotateTo(Deck, 0f, 0f, 90f, 180f, 0f);
			sTween.scaleTo(Deck, 0.5f, 0f, 0f, 0f, 0f);
		}
	}
	
	/// <summary>
	/// topCard -1 removes every snapshot card from the deck and re-adds the orphaned ones in
	/// snapshot order. Otherwise up to four cards from topCard downward are shown, for example
	/// topCard 5 shows 5, 4, 3 and 2.
	/// </summary>
	public static void DeckToDisplay(int topCard) {
		
		savedHighlightedCards.Clear();
		for (int i = 0; i < GameModel.gameData.highlightedCards.Count; i++) {
			savedHighlightedCards.Add(GameModel.gameData.highlightedCards[i]);
		}
		
		displayCard.Clear();
		
		if (topCard >= 0) {
			if (deckCard.Count >= 4) {
				for (int i = 0; i < 4; i++) {
					// Cards whose gameObject is null are skipped and not shown.
					if (deckCard[topCard-i].gameObject != null){
						displayCard.Add(deckCard[topCard-i]);
						GameModel.RemoveDeck(deckCard[topCard-i]);
					}
				}
			} else {
				for (int i = 0; i < deckCard.Count; i++) {
					if (deckCard[topCard-i].gameObject != null){
						displayCard.Add(deckCard[topCard-i]);
						GameModel.RemoveDeck(deckCard[topCard-i]);
					}
				}
			}
			
			// Cards that scrolled out of the window are returned to the deck, but only when they
			// are orphaned and not on display.
			for (int i = 0; i < deckCard.Count; i++) {
				if (!GameModel.DeckContains(deckCard[i]) && !displayCard.Contains(deckCard[i])
						&& GameModel.IsCardOrphaned(deckCard[i])) {
					GameModel.AddDeck(deckCard[i]);
				}
			}
		} else {
			for (int i = 0; i < deckCard.Count; i++) {
				if (GameModel.DeckContains(deckCard[i])) {
					GameModel.RemoveDeck(deckCard[i]);
				}
			}
			for (int i = 0; i < deckCard.Count; i++) {
				if (GameModel.IsCardOrphaned(deckCard[i])) {
					GameModel.AddDeck(deckCard[i]);
				}
			}
		}
		
		if (GameModel.game != null) {
			GameModel.game.UpdateHand();
		}
	}

	/// <summary>
	/// The card argument is unused. This only sets flags, and the next OnGUI call rebuilds the
	/// snapshot.
	/// </summary>
	public static void DeckToDisplay(ShadowEraCard card) {
		isShowingDeck = true;
		isSelect = true;
	}
	
	/// <summary>
	/// While the deck is shown, only the displayed cards can be clicked.
	/// </summary>
	public static bool CanClick(ShadowEraCard card) {
		if (isShowingDeck) {
			return displayCard.Contains(card);
		}
		return true;
	}
}
