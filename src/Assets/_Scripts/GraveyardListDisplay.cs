/*
 * Shows one side's graveyard as a window of up to four cards that can be paged through. A press on
 * the graveyard object copies that side's graveyard into a static list and tweens the object in
 * front of the camera. It also moves the shown cards out of the model's graveyard into
 * displayCard. NEXT and PREV shift the window by one card, while CLOSE or a finished target puts
 * the cards back. The card overload of GraveyardToDisplay only sets flags, and the next OnGUI acts
 * on them by reopening the view with a Target button. Most state is static and shared by every
 * instance, and highlighted cards are saved at each window change and restored after paging or
 * closing.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraveyardListDisplay : MonoBehaviour 
{
	protected Gameplay game;
	/// <summary>
	/// Snapshot of the graveyard being browsed, read by index from GameModel; firstDisplayCard and
	/// the window are indices into this list.
	/// </summary>
	private static List<ShadowEraCard> graveyardCard = new List<ShadowEraCard>();
	/// <summary>
	/// Cards currently taken out of the model's graveyard to be shown; while the view is open,
	/// CanClick accepts only these.
	/// </summary>
	public static List<ShadowEraCard> displayCard = new List<ShadowEraCard>();
	/// <summary>
	/// Copy of highlightedCards made in GraveyardToDisplay; it is copied back after paging or
	/// closing in target state.
	/// </summary>
	public static List<ShadowEraCard> savedHighlightedCards = new List<ShadowEraCard>();
	private static GameObject Graveyard;
	public int side;
	private int guiScale;	
	/// <summary>
	/// Index of the newest card in the window, which runs downward from it: with 10 cards it starts
	/// at 9 and shows 9, 8, 7, 6.
	/// </summary>
	private static int firstDisplayCard;
	/// <summary>
	/// Side the view was opened for; UpdateMat uses it for the resting z position, -66 for side 0
	/// and -236 for side 1.
	/// </summary>
	private static int cardSide;
	private bool isShowingCard = false;
	public static bool isShowingGraveYard = false;
	private static bool isSelect = false;	//to handle the OnGUI problem when fetching a card in the graveyard.
	private bool isTargeting = false;
	public static ShadowEraCard targetedCard = null;

	/// <summary>
	/// Resets the static state, because statics keep their values across instances.
	/// </summary>
	void Start ()
	{		
		Graveyard = null;
		graveyardCard = new List<ShadowEraCard>();
		displayCard = new List<ShadowEraCard>();
		firstDisplayCard=0;
		cardSide = 0;
		isShowingGraveYard = false;
	}
	
	void Update () 
	{
		if (game == null) {
			game = Gameplay.Instance;
		}
		// A non-null clickedCard marks a card shown enlarged, and OnGUI then hides the graveyard
		// buttons; the flag is cleared only while the graveyard is open.
		ShadowEraCard card = game.clickedCard;

		guiScale = GameManager.GetGUIScale();

		if(card != null)
		{
			isShowingCard = true;
		}

		if(isShowingGraveYard && card == null)
		{
			isShowingCard = false;
		}
	}
	
	public void OnGUI()
	{
		GameManager.GetNewGUISkin();

		// While input is blocked nothing is drawn, so neither the Target button nor the paging
		// buttons can be pressed.
		if (game.blockedInput || game.blockedInputCountdown > 0) {
			return;
		}

		ShadowEraCard card = game.clickedCard;
		if (isTargeting && card != null) {
			// Puts the Target button below the centred enlarged card, whose height is 80% of 256
			// px, doubled at widths of 960 or more: 409.6 px on a 1024-wide screen.
			float x = Screen.width / 2 - GUI.skin.button.fixedWidth / 2;
			int pixelheight = 256 * (Screen.width >= 960 ? 2 : 1);
			float cardheight = pixelheight * 0.8f;
			float y = Screen.height / 2 - GUI.skin.button.fixedHeight / 2 + cardheight;
			GUILayout.BeginArea(new Rect(x, y, GUI.skin.button.fixedWidth, GUI.skin.button.fixedHeight));
			if( GUILayout.Button("Target", "button") ) 
			{	
				Debug.Log ("** Graveyard Target button pressed...");
				isTargeting = false;
				targetedCard = card;
				game.HideCard();
				
				//Updating graveyard
				UpdateMat(0);
				// Every card goes back to the graveyard and the view closes before the target is
				// recorded.
				GraveyardToDisplay(-1);
				isShowingGraveYard=false;
				
				GameManager.RecordMove(GameManager.MoveTypeEnum.target, card);
				GameModel.gameData.target = card;
				GameModel.gameData.attacker.SetTarget(GameModel.gameData.target);
				GameModel.gameData.targetsNeeded--;
				GameModel.gameData.targetsPicked++;
				// Once no more targets are needed, the ability or cast fires and play returns to
				// the action state; otherwise the click is cleared and targets are recomputed for
				// the next pick.
				if (GameModel.gameData.targetsNeeded <= 0) {
					GameManager.mpTurnTime += 15; //If you don't refresh the timer you might get a 'player timeout' due to busy action phase
					if (GameModel.gameData.isAbility) {
						GameModel.gameData.attacker.OnUseAbility();
						GameModel.OnCardAbility(GameModel.gameData.attacker);
					} else {
						GameModel.gameData.attacker.OnCast();
						GameModel.OnCardCast(GameModel.gameData.attacker);
					}
					if (GameModel.gameData.usedShadowEnergy) {
						GameModel.OnUsedShadowEnergy(GameModel.gameData.attacker);
					}
					GameModel.GameStateActivate(GameState.GameStateType.action);
				} else {
					game.CardClick(null);
					GameModel.GameStateActivate(GameState.GameStateType.target);
					if (GameModel.gameData.isAbility) {
						GameModel.gameData.highlightedCards = GameModel.gameData.attacker.GetAbilityTargets();
					} else {
						GameModel.gameData.highlightedCards = GameModel.gameData.attacker.GetTargets();
					}
					game.DrawHighlightedCards();
				}
			}
			GUILayout.EndArea();
		}

		// Runs on the first OnGUI after the card overload set isSelect. It puts shown cards back
		// and rereads the own graveyard, opening at the newest card. It then arms the Target
		// button.
		if(isSelect)
		{
			isSelect = false;
			isTargeting = true;
			GraveyardToDisplay(-1);
			graveyardCard.Clear();
			cardSide = side;

			Graveyard = GameObject.Find("GraveyardDisplay");
			for(int i=0; i<GameModel.GraveyardCount(); i++)
			{
				graveyardCard.Add(GameModel.GetGraveyard(i));
			}
			firstDisplayCard = graveyardCard.Count - 1;
			GraveyardToDisplay(firstDisplayCard);
			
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
		
		// The paging buttons show only while no card is enlarged.
		if(isShowingGraveYard && !isShowingCard)
		{
			Rect closeButtonRect = new Rect(Screen.width - (115*guiScale), Screen.height*0.75f, 115*guiScale, 35*guiScale);
			Rect nextButtonRect = new Rect(Screen.width*0.5f, Screen.height*0.75f, 115*guiScale, 35*guiScale);
			Rect prevButtonRect = new Rect((Screen.width*0.5f) - nextButtonRect.width, Screen.height*0.75f, 115*guiScale, 35*guiScale);
			
			if(graveyardCard.Count > 0)
			{
				// NEXT moves toward older cards and is drawn only while firstDisplayCard - 4 >= 0,
				// so with 6 cards the top index goes 5, 4, 3, and the last window shows 3 to 0.
				if(firstDisplayCard - 4 >= 0)
				{
					if(GUI.Button(nextButtonRect, "NEXT") && GameModel.GraveyardContains(graveyardCard[0]))
					{
						firstDisplayCard--;
						GraveyardToDisplay(firstDisplayCard);
						if (GameModel.CurGameState() == GameState.GameStateType.target) {
							GameModel.gameData.highlightedCards.Clear();
							for (int i = 0; i < savedHighlightedCards.Count; i++) {
								GameModel.gameData.highlightedCards.Add(savedHighlightedCards[i]);
							}
							game.DrawHighlightedCards();
						}
					}
				}
			}
			// PREV moves back toward newer cards, up to the last index.
			if(firstDisplayCard < graveyardCard.Count - 1)
			{
				if(GUI.Button(prevButtonRect, "PREV") && GameModel.GraveyardContains(graveyardCard[graveyardCard.Count - 1]))
				{
					firstDisplayCard++;
					GraveyardToDisplay(firstDisplayCard);
					if (GameModel.CurGameState() == GameState.GameStateType.target) {
						GameModel.gameData.highlightedCards.Clear();
						for (int i = 0; i < savedHighlightedCards.Count; i++) {
							GameModel.gameData.highlightedCards.Add(savedHighlightedCards[i]);
						}
						game.DrawHighlightedCards();
					}
				}
			}

			// CLOSE is not drawn on a frame where isSelect is pending.
			if (!isSelect && GUI.Button(closeButtonRect, "CLOSE")) {
				CloseGraveyard();
				if (GameModel.CurGameState() == GameState.GameStateType.target) {
					GameModel.gameData.highlightedCards.Clear();
					for (int i = 0; i < savedHighlightedCards.Count; i++) {
						GameModel.gameData.highlightedCards.Add(savedHighlightedCards[i]);
					}
					game.DrawHighlightedCards();
				}
			}
		}
	}
	
	/// <summary>
	/// Does nothing unless the view is open, so it can be called at any time.
	/// </summary>
	public static void CloseGraveyard()
	{
		if(isShowingGraveYard)
		{
			UpdateMat(0);
			GraveyardToDisplay(-1);
			isShowingGraveYard=false;
		}
	}

	/// <summary>
	/// Only a press opens the graveyard; a release is ignored.
	/// </summary>
	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			OnMouseDown();
		}
		else
		{
		}
	}

	private void OnMouseDown()
	{
		if (game.blockedInput || game.blockedInputCountdown > 0) {
			return;
		}
		if (isShowingGraveYard) {
			return;
		}
		// Opens only on side 0's turn, and never while observing.
		if (GameModel.CurSide() != 0 || GameManager.mpIsObserving) {
			return;
		}
		game.HideCard();
		
		graveyardCard.Clear();
		
		cardSide = side;
		// side picks the own or the enemy graveyard and its display object; if that graveyard is
		// empty the list stays empty and nothing opens.
		if(side == 0 && GameModel.GraveyardCount() > 0)
		{
			Graveyard = GameObject.Find("GraveyardDisplay");
			for(int i=0; i<GameModel.GraveyardCount(); i++)
			{
				graveyardCard.Add(GameModel.GetGraveyard(i));
			}
		}
		else if (side == 1 && GameModel.EnemyGraveyardCount() > 0)
		{
			Graveyard = GameObject.Find("EnemyGraveyardDisplay");
			for(int i=0; i<GameModel.EnemyGraveyardCount(); i++)
			{
				graveyardCard.Add(GameModel.GetEnemyGraveyard(i));
			}
		}
		
		if(graveyardCard.Count > 0)
		{
			firstDisplayCard = graveyardCard.Count - 1;
			GraveyardToDisplay(firstDisplayCard);
			isShowingGraveYard = true;
			
			game.UpdateHand();
			UpdateMat(1);
		}
	}

	/// <summary>
	/// State 1 parents the object to the camera and tweens it in front; any other value unparents
	/// it and sends it back to the board spot for cardSide. Running tweens are stopped first in
	/// both cases.
	/// </summary>
	public static void UpdateMat(int state)
	{
		if (Graveyard == null) {
			return;
		}
		if(state == 1)
		{
			sTween.stop(Graveyard);
			Graveyard.transform.parent = Camera.main.transform;
			sTween.moveTo(Graveyard, 0.5f, 0.05f, 0f, 0f, 112f);
			sTween.rotateTo(Graveyard, 0f, 0f, 90f, 180f, 0f);
			sTween.scaleTo(Graveyard, 0.5f, 0f, 17f, 2f, 7f);
		}
		else
		{
			sTween.stop(Graveyard);
			Graveyard.transform.parent = null;
			sTween.moveTo(Graveyard, 0.5f, 0f, -168f, -1f, -66 - 170*(cardSide));
			sTween.rotateTo(Graveyard, 0f, 0f, 90f, 180f, 0f);
			sTween.scaleTo(Graveyard, 0.5f, 0f, 0f, 0f, 0f);
		}
	}

	public static void GraveyardToDisplay(int topCard)
	{
		savedHighlightedCards.Clear();
		for (int i = 0; i < GameModel.gameData.highlightedCards.Count; i++) {
			savedHighlightedCards.Add(GameModel.gameData.highlightedCards[i]);
		}
		
		displayCard.Clear();
		// Takes the cards from topCard down to topCard - 3 out of the graveyard into displayCard,
		// or fewer when the snapshot holds under four, skipping any whose gameObject is null. It
		// then re-adds orphaned snapshot cards outside the window: with 6 cards and topCard 4,
		// cards 4 to 1 are shown, and 0 and 5 return.
		if(topCard >= 0)
		{
			if(graveyardCard.Count >= 4)
			{
				for(int i=0; i<4; i++)
				{
					if(graveyardCard[topCard-i].gameObject != null)
					{
						displayCard.Add(graveyardCard[topCard-i]);
						GameModel.RemoveGraveyard(graveyardCard[topCard-i]);
					}
				}
			}
			else
			{
				for(int i=0; i<graveyardCard.Count; i++)
				{
					if(graveyardCard[topCard-i].gameObject != null)
					{
						displayCard.Add(graveyardCard[topCard-i]);
						GameModel.RemoveGraveyard(graveyardCard[topCard-i]);
					}
				}
			}
			
			for(int i=0; i<graveyardCard.Count; i++)
			{				
				if(!GameModel.GraveyardContains(graveyardCard[i]) && !displayCard.Contains(graveyardCard[i]) && GameModel.IsCardOrphaned(graveyardCard[i]))
				{
					GameModel.AddGraveyard(graveyardCard[i]);
				}
			}
		}
		else
		{
			// With -1 every card is removed and then the orphaned ones are re-added, so they end
			// up in snapshot order.
			for(int i=0; i<graveyardCard.Count; i++)
			{
				if(GameModel.GraveyardContains(graveyardCard[i]))
				{
					GameModel.RemoveGraveyard(graveyardCard[i]);
				}
			}
			
			for(int i=0; i<graveyardCard.Count; i++)
			{
				if(GameModel.IsCardOrphaned(graveyardCard[i]))
				{
					GameModel.AddGraveyard(graveyardCard[i]);
				}
			}
		}
		if (GameModel.game != null) {
			GameModel.game.UpdateHand();
		}
	}


	/// <summary>
	/// Only sets the flags; the next OnGUI does the work through its isSelect branch.
	/// </summary>
	public static void GraveyardToDisplay(ShadowEraCard card)	//when clicking a card in the graveyard: select the proper card in the grave.
	{
		isShowingGraveYard = true;
		isSelect = true;
	}

	/// <summary>
	/// While the view is open, only the cards being shown are clickable; otherwise every card is.
	/// </summary>
	public static bool CanClick(ShadowEraCard card)
	{
		if (isShowingGraveYard) {
			return displayCard.Contains(card);
		}
		return true;
	}

}
