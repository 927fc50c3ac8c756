using UnityEngine;
using System;

public class PlayerController : GameController
{
    /// <summary>
    /// Minimum number of seconds between lobby pings sent while observing a multiplayer match;
    /// compared against the elapsed time since lastPing in Update.
    /// </summary>
    private const float PING_DELAY = 15f;
    /// <summary>
    /// Time of the last lobby ping. The constructor sets it to the construction time, so the first
    /// ping goes out only after PING_DELAY seconds.
    /// </summary>
    private DateTime lastPing;

    public PlayerController()
    {
        lastPing = DateTime.Now;
    }

    /// <summary>
    /// Each frame, adds to GameManager.buttons the screen rectangles that OnGUI may draw as buttons
    /// for the current game state, using the same choice of which buttons apply. It also sends the
    /// periodic lobby ping. It returns early while paused, while there is no game, or while input
    /// is blocked.
    /// </summary>
    public override void Update(float deltaTime)
	{
		// Binds the game lazily because it can still be null while loading. The null check further
		// down stops the method if this lookup also comes back empty.
		if(game == null) //for loading purposes
			game = Gameplay.Instance;	

        // Counts pauseDelay down by the frame time. For example, 0.5 with a 0.2 step leaves 0.3
        // and returns. A frame that takes it to zero or below continues in the same frame. OnGUI
        // draws nothing while pauseDelay is still positive.
        if (pauseDelay > 0)
        {
            pauseDelay -= deltaTime;
            if (pauseDelay > 0)
                return;
        }

        // Every size below is a base size multiplied by this scale. For example, with scale 2 the
        // skip area is 230 by 70 pixels at the bottom-left corner.
        int guiScale = GameManager.GetGUIScale();
        Rect skipButtonPos = new Rect(0, Screen.height - 35 * guiScale, 115 * guiScale, 35 * guiScale);
        // The skip area is registered before the null and blocked-input checks, so it is added on
        // every frame that passes the pause check.
        GameManager.buttons.Add(skipButtonPos);

		Rect endTurnPos = new Rect(Screen.width - 115 * guiScale, Screen.height - 35 * guiScale, 115 * guiScale, 35 * guiScale);

		Rect castButtonPos = new Rect((Screen.width - 160 * guiScale)/2, Screen.height - 50 * guiScale, 160 * guiScale, 46 * guiScale);
		// Screen widths of exactly 480 or 960 move the single action button to the right edge,
		// vertically centered, instead of the bottom center.
		if(Screen.width == 480 || Screen.width == 960){
			castButtonPos = new Rect(Screen.width - 156 * guiScale, (Screen.height - 46 * guiScale)/2, 160 * guiScale, 46 * guiScale);
		}

		// Checked after the rectangles are built because the lazy lookup above may still have
		// found no game.
		if (game == null)
        {
            return;
        }

		ShadowEraCard	clickedCard = game.clickedCard;

		// While input is blocked no state-specific areas are added, and neither is the lobby ping
		// sent, because this returns before it.
		if (game.blockedInput || game.blockedInputCountdown > 0)
		{
			return;
		}

        // Only the sacrifice, action and target states add areas. Any other state falls through to
        // the ping logic.
        switch (GameModel.CurGameState())
        {
            case GameState.GameStateType.sacrifice:
                if (clickedCard == null && !GraveyardListDisplay.isShowingGraveYard && !DeckListDisplay.isShowingDeck)
                {
                    GameManager.buttons.Add(endTurnPos);
                }
                // The action area appears only for a selected card that is not animating and is
                // among the highlighted cards.
                if (clickedCard != null && !game.IsMoving(clickedCard) && GameModel.gameData.highlightedCards.Contains(clickedCard))
                {
                    GameManager.buttons.Add(castButtonPos);
                }

                break;
            case GameState.GameStateType.action:
                if (clickedCard == null && !GraveyardListDisplay.isShowingGraveYard && !DeckListDisplay.isShowingDeck)
                {
                    GameManager.buttons.Add(endTurnPos);
                }
                if (clickedCard != null && !game.IsMoving(clickedCard) && GameModel.gameData.highlightedCards.Contains(clickedCard))
                {
                    // These flags follow the same choice OnGUI makes, but the ability check here
                    // also tests the cost.
                    bool canShowCast = false;
                    bool canShowAttack = false;
                    bool canShowUseAbility = false;
                    bool canShowBoth = false;
                    bool movedLorBtn = false;

                    if (GameModel.HandContains(clickedCard))
                    {
                        canShowCast = true;
                    }
                    else if (GameModel.AlliesContains(clickedCard))
                    {
                        if (clickedCard.CanAttack())
                        {
                            canShowAttack = true;
                        }
                    }
                    // A separate check, so the hero can show an attack area whenever CanAttack
                    // holds. OnGUI additionally requires an equipped weapon with attack above
                    // zero.
                    if (GameModel.GetHero() == clickedCard && clickedCard.CanAttack()){
                        canShowAttack = true;
                    }
                    // Abilities of allies, weapons, armor or shadow-energy cards are paid from the
                    // hero's shadow energy. Other abilities need the cost to be within the
                    // available mana, or the card must use durability.
                    if (clickedCard != null && !GameModel.HandContains(clickedCard) && clickedCard.CanUseAbility())
                    {
                        if (clickedCard.cardType == CardTypeEnum.Ally || clickedCard.cardSubType == CardSubTypeEnum.Weapon || clickedCard.cardSubType == CardSubTypeEnum.Armor || clickedCard.usesShadowEnergy){
                            if (clickedCard.AbilityCost() <= GameModel.GetHero().shadowEnergy){
                                canShowUseAbility = true;
                            }
                        }
                        else if (clickedCard.AbilityCost() <= GameModel.availableMana || clickedCard.usesDurability){
                            canShowUseAbility = true;
                        }
                    }

                    // Two areas are needed only when an ability sits next to a cast or attack;
                    // otherwise the single button stays centered.
                    if (canShowUseAbility)
                    {
                        if (canShowCast || canShowAttack){
                            canShowBoth = true;
                        }
                    }

                    // Example with scale 1 and width 1280: castX = (1280 - 160) / 2 = 560.
                    int castX = (Screen.width - 160 * guiScale)/2;
                    int abilityX = 0;

                    int castY = Screen.height - 50 * guiScale;
                    int abilityY = Screen.height - 50 * guiScale;

                    
                    if (canShowBoth)
                    {
                        // 160 * guiScale / 2 is evaluated left to right, giving half a button
                        // width. At scale 1 the ability button moves to 640 and the cast or attack
                        // button to 480, so the pair stays centered around the screen middle.
                        abilityX = castX + 160 * guiScale/2;
                        castX = castX - 160 * guiScale/2;
						movedLorBtn = true;
                    }
                    
					// On the 480 or 960 layout the buttons stack vertically at the right edge.
					// With scale 1 and height 320: castY = (320 - 46) / 2 = 137; when both are
					// shown, the ability button goes to 160 and the cast button to 114, exactly
					// one button height apart.
					if(Screen.width == 480 || Screen.width == 960){
						castY = (Screen.height - 46 * guiScale) / 2;
						abilityY = (Screen.height - 46 * guiScale) / 2;
						castX = Screen.width - 156 * guiScale;
						abilityX = Screen.width - 156 * guiScale;
	
						if(movedLorBtn) //if only 1 button, keep centered
						{

							abilityY = castY + 46 * guiScale/2;
							castY = castY - 46 * guiScale/2;
						}
					}
	
					// Cast and attack use the same slot because only one of them normally applies
					// to a card.
					if (canShowCast)
                    {
                        castButtonPos = new Rect(castX, castY, 160 * guiScale, 46 * guiScale);
                        GameManager.buttons.Add(castButtonPos);
                    }
                    if (canShowAttack)
                    {
                        castButtonPos = new Rect(castX, castY, 160 * guiScale, 46 * guiScale);
                        GameManager.buttons.Add(castButtonPos);
                    }
					// When both buttons are shown, the ability uses the second slot computed
					// above; otherwise it takes the single centered slot.
					if (canShowUseAbility){
						
						if(movedLorBtn) //if only 1 button, keep centered
						{
							castX = abilityX;
							castY = abilityY;
						}

						castButtonPos = new Rect(castX, castY, 160 * guiScale, 46 * guiScale);
						GameManager.buttons.Add(castButtonPos);
					}
                }
                break;
            case GameState.GameStateType.target:
                if (clickedCard == null)
                {
                    GameManager.buttons.Add(endTurnPos);
                }
                if (clickedCard != null && !game.IsMoving(clickedCard) && GameModel.gameData.highlightedCards.Contains(clickedCard))
                {
                    GameManager.buttons.Add(castButtonPos);
                }
                break;
        }

        //lobby ping
		if(GameManager.mid != 0 && GameManager.mpIsObserving && GameManager.mpVictor == string.Empty){
			// Elapsed wall-clock seconds since the last ping. For example, 16 seconds exceeds 15,
			// so a ping is sent and the timer restarts.
			double delay = (DateTime.Now - lastPing).TotalSeconds;
			if(delay > PING_DELAY){
				GameManager.LobbyPing();
				lastPing = System.DateTime.Now;
			}
		}
	}

    /// <summary>
    /// Draws the immediate-mode buttons for the current state and carries out their actions: skip
    /// and sacrifice, end turn, cast, attack, ability, and targeting with cancel or done. It also
    /// continues a queued cast without waiting for a click. Each click calls PressedGUIButton and
    /// RecordMove before changing the game model.
    /// </summary>
    public override void OnGUI()
    {
		if (!GameManager.Instance.showGUI)
			return;

		if (!HeaderMenu.CanDrawOtherGUI()) //don't draw the buttons if the header menu is showing certain gui
			return;

		if(HeaderMenu.IsShowingMessage()){
			return;
		}

		int guiScale = GameManager.GetGUIScale();
		// In this method the skip rectangle sits at the bottom-right and holds the CANCEL or DONE
		// button of the target state.
		Rect skipButtonPos = new Rect(Screen.width - 160 * guiScale, Screen.height - 40 * guiScale, 160 * guiScale, 40 * guiScale);
		Rect endTurnPos = new Rect(Screen.width - 160 * guiScale, Screen.height - 80 * guiScale - 10 * guiScale, 160 * guiScale, 40 * guiScale); //10 for gui buttons
		Rect castButtonPos = new Rect((Screen.width - 160 * guiScale)/2, Screen.height - 40 * guiScale, 160 * guiScale, 40 * guiScale);

		// Declared but not read anywhere in this method.
		Rect lorButtonPos;
        lorButtonPos = new Rect();

		if (game == null)
        {
            return;
        }

		ShadowEraCard	clickedCard = game.clickedCard;
		// The selected card's attachment; when one is set, the TARGET button targets it instead of
		// the clicked card.
		ShadowEraCard	disabledCard = game.clickedCardAttachment;

		// Unlike Update, drawing also stops while an attack animation is playing.
		if (game.blockedInput || game.blockedInputCountdown > 0 || GameModel.gameData.doingAttackAnimation)
		{
			return;
		}

        if (pauseDelay > 0)
        {
            return;
        }

        if (GameManager.buttonPressCountdown > 0)
        {
            return;
        }

        // Switches to the alternate skin for these buttons. The switch below has no early return,
        // so every path that reaches this call also reaches the restoring GetGUISkin at the end.
        GameManager.GetNewGUISkin();

        switch (GameModel.CurGameState())
        {
            case GameState.GameStateType.sacrifice:
                if (clickedCard == null && !GraveyardListDisplay.isShowingGraveYard && !DeckListDisplay.isShowingDeck)
                {
                    GameManager.GUILayoutBottomRight();

                    GUILayout.BeginVertical();
                    // Skipping records a sacrifice with no card and moves straight to the action
                    // state.
                    if (GUILayout.Button("SKIP", "button_red")){
						GameManager.PressedGUIButton();
						GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, null);
                        GameModel.GameStateActivate(GameState.GameStateType.action);
                    }
                    GUILayout.Space(32 * guiScale);
                    GUILayout.EndVertical();

                    GameManager.GUILayoutBottomRightEnd();
                }

                if (clickedCard != null && !game.IsMoving(clickedCard) && GameModel.gameData.highlightedCards.Contains(clickedCard))
                {
                    GameManager.buttons.Add(castButtonPos);
                    // After the sacrifice, only the local variable is cleared; game.clickedCard
                    // itself is not changed here.
                    if (GUI.Button(castButtonPos, "SACRIFICE", "button_red")){
						GameManager.PressedGUIButton();
						GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, clickedCard);
                        SacrificeCard(clickedCard);
                        // Clears only the local copy; nothing later in this case reads it.
                        clickedCard = null;
                    }
                }
                break;
            case GameState.GameStateType.action:
                // END TURN is offered only when no card is selected or queued and neither the
                // graveyard nor the deck list is open.
                if (GameController.queuedClickedCard == null && clickedCard == null && !GraveyardListDisplay.isShowingGraveYard && !DeckListDisplay.isShowingDeck)
                {
                    GameManager.GUILayoutBottomRight();
                    if (GUILayout.Button("END TURN"))
                    {
						GameManager.PressedGUIButton();
                        // Resets the multiplayer move timer and sets the turn time to 60 before
                        // recording the move, then enters the discard state.
                        GameManager.mpTimeSinceMove = 0;
                        GameManager.mpTurnTime = 60;
						
						GameManager.RecordMove(GameManager.MoveTypeEnum.endTurn, null);
                        GameModel.GameStateActivate(GameState.GameStateType.discard);
                    }
                    GameManager.GUILayoutBottomRightEnd();
                }
                // Normal selection path; a queued card takes the else branch below instead.
                if (GameController.queuedClickedCard == null && clickedCard != null && !game.IsMoving(clickedCard) && GameModel.gameData.highlightedCards.Contains(clickedCard))
                {
                    bool canShowCast = false;
                    bool canShowAttack = false;
                    bool canShowUseAbility = false;
                    bool canShowBoth = false;
                    bool movedLorBtn = false;

                    // Cast, ally attack and hero attack form one else-if chain, so at most one of
                    // cast or attack is set and both can share the same slot.
                    if (GameModel.HandContains(clickedCard))
                    {
                        canShowCast = true;
                    }
                    else if (GameModel.AlliesContains(clickedCard))
                    {
                        if (clickedCard.CanAttack())
                        {
                            canShowAttack = true;
                        }
                    }
                    else if (GameModel.GetHero() == clickedCard){
                        // The hero's attack button requires an equipped weapon with attack above
                        // zero as well as CanAttack.
                        if (GameModel.GetWeapon(GameModel.GetHero()) != null){
                            ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero());
                            if (weapon.attack > 0){
                                if (GameModel.GetHero().CanAttack())
                                {
                                    canShowAttack = true;
                                }
                            }
                        }
                    }
                    // Here an ability needs only CanUseAbility; no cost is checked before the
                    // button is drawn.
                    if (clickedCard != null && !GameModel.HandContains(clickedCard) && clickedCard.CanUseAbility())
                    {
                                canShowUseAbility = true;
                    }

                    if (canShowUseAbility)
                    {
                        if (canShowCast || canShowAttack){
                            canShowBoth = true;
                        }
                    }

                    int castX = (Screen.width - 160 * guiScale)/2;
                    int abilityX = 0;

                    int castY = Screen.height - 40 * guiScale;
                    int abilityY = Screen.height - 40 * guiScale;

                    
                    // Same half-width split as in Update: at scale 1 and width 1280, cast moves to
                    // 480 and ability to 640.
                    if (canShowBoth)
                    {
                        abilityX = castX + 160 * guiScale/2;
                        castX = castX - 160 * guiScale/2;
						movedLorBtn = true;
                    }
	
					if (canShowCast)
                    {
                        castButtonPos = new Rect(castX, castY, 160 * guiScale, 40 * guiScale);
                        GameManager.buttons.Add(castButtonPos);
						if(GUI.Button(castButtonPos, "CAST")){
							GameManager.PressedGUIButton();
						    GameManager.RecordMove(GameManager.MoveTypeEnum.cast, clickedCard);
                            // Marks this as a plain cast started from the button before Cast runs,
                            // so later steps can tell the three flags apart.
                            GameModel.gameData.isAttacking = false;
                            GameModel.gameData.isAbility = false;
                            GameModel.gameData.castedFromButton = true;
						    Cast(clickedCard);
					    }
                    }
                    // The attack button hides the card display before the attack starts.
                    if (canShowAttack)
                    {
                        castButtonPos = new Rect(castX, castY, 160 * guiScale, 40 * guiScale);
                        GameManager.buttons.Add(castButtonPos);
						if(GUI.Button(castButtonPos, "ATTACK")){
							GameManager.PressedGUIButton();
                            game.HideCard();
						    GameManager.RecordMove(GameManager.MoveTypeEnum.attack, clickedCard);
						    StartAttack(clickedCard);
					    }
                    }
					// The ability button sets isAbility to true and goes through the same Cast
					// path as a normal cast.
					if (canShowUseAbility){
						
						if(movedLorBtn) //if only 1 button, keep centered
						{
							castX = abilityX;
							castY = abilityY;
						}

						castButtonPos = new Rect(castX, castY, 160 * guiScale, 40 * guiScale);
						GameManager.buttons.Add(castButtonPos);
						if(GUI.Button(castButtonPos, "ABILITY")){
							GameManager.PressedGUIButton();
                            game.HideCard();
							GameManager.RecordMove(GameManager.MoveTypeEnum.cast, clickedCard);
                            GameModel.gameData.isAttacking = false;
                            GameModel.gameData.isAbility = true;
							Cast(clickedCard);
						}
					}
                }
                else if (GameController.queuedClickedCard != null && !game.IsMoving(GameController.queuedClickedCard))
                {
                    // Handles a queued card: no button is clicked. The matching continuation runs
                    // on the first GUI pass where the card is not moving.
                    bool canShowCast = false;
                    bool canShowAttack = false;
                    bool canShowUseAbility = false;
                    bool canShowBoth = false;
                    bool movedLorBtn = false;

                    // From here on the local clickedCard refers to the queued card, so the checks
                    // and recorded moves below use it.
                    clickedCard = GameController.queuedClickedCard;

                    // Ability-type cards that are not among the items are always treated as casts.
                    if (GameController.queuedClickedCard.cardType == CardTypeEnum.Ability && !GameModel.ItemsContains(GameController.queuedClickedCard))
                    {
                        canShowCast = true;
                    }
                    else
                    {
                        if (GameModel.HandContains(clickedCard))
                        {
                            canShowCast = true;
                        }
                        // Being in the hand and not being in the hand exclude each other, so
                        // exactly one of cast or ability is set. canShowBoth therefore stays false
                        // and the position stays centered.
                        if (clickedCard != null && !GameModel.HandContains(clickedCard))
                        {
                            canShowUseAbility = true;
                        }
                    }


                    if (canShowUseAbility)
                    {
                        if (canShowCast || canShowAttack){
                            canShowBoth = true;
                        }
                    }

                    int castX = (Screen.width - 160 * guiScale)/2;
                    int abilityX = 0;

                    int castY = Screen.height - 40 * guiScale;
                    int abilityY = Screen.height - 40 * guiScale;

                    
                    if (canShowBoth)
                    {
                        abilityX = castX + 160 * guiScale/2;
                        castX = castX - 160 * guiScale/2;
						movedLorBtn = true;
                    }
	
					// No GUI.Button is drawn: the press is simulated and CastPartTwo continues the
					// cast right away. The third RecordMove argument is passed as true for these
					// queued continuations.
					if (canShowCast)
                    {
                        castButtonPos = new Rect(castX, castY, 160 * guiScale, 40 * guiScale);
                        GameManager.buttons.Add(castButtonPos);
                        GameManager.PressedGUIButton();
                        GameManager.RecordMove(GameManager.MoveTypeEnum.cast, clickedCard, true);
                        GameModel.gameData.isAttacking = false;
                        GameModel.gameData.isAbility = false;
                        CastPartTwo(clickedCard);
                    }
					// The queued ability follows the same immediate path, with isAbility set to
					// true.
					if (canShowUseAbility){
						
						if(movedLorBtn) //if only 1 button, keep centered
						{
							castX = abilityX;
							castY = abilityY;
						}

						castButtonPos = new Rect(castX, castY, 160 * guiScale, 40 * guiScale);
						GameManager.buttons.Add(castButtonPos);
                        GameManager.PressedGUIButton();
						game.HideCard();
						GameManager.RecordMove(GameManager.MoveTypeEnum.cast, clickedCard, true);
                        GameModel.gameData.isAttacking = false;
                        GameModel.gameData.isAbility = true;
                        CastPartTwo(clickedCard);
					}
                }
                break;
            case GameState.GameStateType.target:
                // The cancel or done controls appear only when no card is selected.
                if (clickedCard == null){
                    // Single-target casts, or multi-target casts with nothing picked yet, get one
                    // CANCEL or DONE button. Once a multi-target cast has at least one target,
                    // DONE and CANCEL are shown separately.
                    if (GameModel.gameData.isMultipleTargets == false || GameModel.gameData.targetsPicked == 0)
                    {
						// Assumes an attacker is set whenever the game is in the target state. The
						// button appears only if the attacker can be canceled or an attack is in
						// progress.
						if(GameModel.gameData.attacker.CanBeCanceled() || GameModel.gameData.isAttacking)
						{
							// The label becomes DONE when the attacker is an ally or item not yet
							// in play, or when its script asks for DONE. In those cases
							// CancelTargeting finishes the cast instead of refunding it.
							string btnStr = "CANCEL";
							if (GameModel.gameData.attacker.cardType == CardTypeEnum.Ally && !GameModel.AlliesContains(GameModel.gameData.attacker))
								btnStr = "DONE";
							else if (GameModel.gameData.attacker.cardType == CardTypeEnum.Item && !GameModel.ItemsContains(GameModel.gameData.attacker))
								btnStr = "DONE";
							else if (GameModel.gameData.attacker.cardScript.ShowDoneInsteadOfCancel() == true)
								btnStr = "DONE";
							// Clears the cast card and the button flag before CancelTargeting, so
							// the cancelled cast does not leave them set.
							if (GUI.Button(skipButtonPos, btnStr))
							{
								GameManager.PressedGUIButton();
							    GameModel.gameData.CastedCard = null;
                                GameModel.gameData.castedFromButton = false;
    							CancelTargeting();
							}
						}
                    }
                    else
                    {
                        // Finishes a multi-target cast with the targets picked so far and adds 15
                        // seconds to the multiplayer turn time.
                        if (GUI.Button(skipButtonPos, "DONE"))
                        {
							GameManager.PressedGUIButton();
                            GameManager.mpTurnTime += 15;

							GameManager.RecordMove(GameManager.MoveTypeEnum.cast, null);
                            // Reset before OnBeforeCardCast, so the check below only reflects what
                            // is set from this point on.
                            GameModel.gameData.cancelCast = false;
                            GameModel.OnBeforeCardCast(GameModel.gameData.attacker, GameModel.gameData.isAbility); //remove any unused targets
                            GameModel.gameData.attacker.cardObjectScript.RemoveTargetingLines();
                            GameModel.gameData.attacker.cardObjectScript.UnhighlightTargetedCards();

                            GameModel.gameData.CastedCard = null; //don't need it since we're finished targetting

                            // Unless the cast was cancelled, the ability or cast handlers fire
                            // depending on isAbility. The shadow-energy notification fires in
                            // either case.
                            if (!GameModel.gameData.cancelCast)
                            {
                                if (GameModel.gameData.isAbility)
                                {
                                    GameModel.gameData.attacker.OnUseAbility();
                                    GameModel.OnCardAbility(GameModel.gameData.attacker);
                                }
                                else
                                {
                                    GameModel.gameData.attacker.OnCast();
                                    GameModel.OnCardCast(GameModel.gameData.attacker);
                                }
                            }
                            // Runs after the cast handlers and before the return to the action
                            // state.
                            if (GameModel.gameData.usedShadowEnergy)
                            {
                                GameModel.OnUsedShadowEnergy(GameModel.gameData.attacker);
                            }
                            GameModel.GameStateActivate(GameState.GameStateType.action);
                        }
                        // CANCEL sits in the end-turn rectangle, above the DONE button. Unlike the
                        // other buttons, it does not call PressedGUIButton.
                        if (GameModel.gameData.attacker.CanBeCanceled())
                        {
                            if (GUI.Button(endTurnPos, "CANCEL"))
                            {
                                GameModel.gameData.CastedCard = null;
                                GameModel.gameData.castedFromButton = false;
                                CancelTargeting();
                            }
                        }
                    }
                }
                // Requires no attachment, so this button and the attachment TARGET button below
                // never draw in the same pass even though they share a rectangle.
                if (clickedCard != null && !game.IsMoving(clickedCard) && GameModel.gameData.highlightedCards.Contains(clickedCard) && disabledCard == null)
                {
                    GameManager.buttons.Add(castButtonPos);
                    if (GUI.Button(castButtonPos, "TARGET"))
                    {
						GameManager.PressedGUIButton();
                        GameModel.SetTarget(clickedCard, true);
                        
                        if (GameModel.gameData.isAttacking == false)
                        {
                            // A targeting line is drawn only for casts and abilities, not for
                            // attacks.
                            GameModel.gameData.attacker.cardObjectScript.CreateDelayedTargetingLine(clickedCard);
                        }
                    }
                }
                if (disabledCard != null && !game.IsMoving(disabledCard) && GameModel.gameData.highlightedCards.Contains(disabledCard))
                {
                    GameManager.buttons.Add(castButtonPos);
                    if (GUI.Button(castButtonPos, "TARGET"))
                    {
						GameManager.PressedGUIButton();
                        GameModel.SetTarget(disabledCard, true);
                    }
                }

                break;
        }
        // Restores the normal skin after the alternate one set above.
        GameManager.GetGUISkin();
    }
	
    /// <summary>
    /// Leaves targeting and returns to the action state. An ally or item that is not yet in play is
    /// finished as a cast. Otherwise the resource spent is refunded: shadow energy or mana, unless
    /// the attacker uses durability.
    /// </summary>
    public override void CancelTargeting()
    {
        GameManager.RecordMove(GameManager.MoveTypeEnum.target, null);
        // Targets are cleared before the branch below, so a cast finished by cancelling runs
        // without them.
        GameModel.gameData.attacker.ClearTargets();
        // The visual cleanup is skipped when the card has no object script; the game-state cleanup
        // still runs.
        if (GameModel.gameData.attacker.cardObjectScript != null)
        {
            GameModel.gameData.attacker.cardObjectScript.RemoveTargetingLines();
            GameModel.gameData.attacker.cardObjectScript.UnhighlightTargetedCards();
        }
		// An ally or item not yet among the player's allies or items is mid-cast. Cancelling
		// completes the cast through OnCast and OnCardCast and returns without any refund.
		if(GameModel.gameData.attacker.cardType == CardTypeEnum.Ally && !GameModel.AlliesContains(GameModel.gameData.attacker))
		{
			GameModel.gameData.attacker.OnCast();
			GameModel.OnCardCast(GameModel.gameData.attacker);
			GameModel.GameStateActivate(GameState.GameStateType.action);
			return;
		}else if(GameModel.gameData.attacker.cardType == CardTypeEnum.Item && !GameModel.ItemsContains(GameModel.gameData.attacker))
		{
			GameModel.gameData.attacker.OnCast();
			GameModel.OnCardCast(GameModel.gameData.attacker);
			GameModel.GameStateActivate(GameState.GameStateType.action);
			return;
		}

		// Stays 0 for attacks, so cancelling an attack calls RenewResources(0) and returns
		// nothing.
		int resourceCost = 0;
		bool isShadowEnergy = false;

        if (GameModel.gameData.isAttacking == false)
        {
            // A card already in play (ally, hero or item) gets its ability cost back.
            if (GameModel.AlliesContains(GameModel.gameData.attacker) || GameModel.GetHero() == GameModel.gameData.attacker || GameModel.ItemsContains(GameModel.gameData.attacker))
            {
                resourceCost = GameModel.gameData.attacker.AbilityCost();
                // Allies, weapons, armor and cards that use shadow energy are refunded to the
                // hero's shadow energy rather than mana.
                if (GameModel.gameData.attacker.cardType == CardTypeEnum.Ally || GameModel.gameData.attacker.cardSubType == CardSubTypeEnum.Weapon || GameModel.gameData.attacker.cardSubType == CardSubTypeEnum.Armor)
                {
                    isShadowEnergy = true;
                }
                if (GameModel.gameData.attacker.usesShadowEnergy)
                {
                    isShadowEnergy = true;
                }
            }
            else
            {
                // Any other card is one being cast. Its script decides through OnCanceled whether
                // cancelling refunds it; if not, nothing is refunded.
                if (GameModel.gameData.attacker.cardScript.OnCanceled())
                {
                    // A card marked for exile on reaching the graveyard is removed from the game
                    // with no refund. Otherwise it returns to the hand and its summoning cost is
                    // refunded.
                    if (GameModel.gameData.attacker.exileWhenMovedToGraveyard){
                        resourceCost = 0;
                        GameModel.RemoveFromTheGame(GameModel.gameData.attacker);
                    }else{
                        resourceCost = GameModel.GetSummoningCost(GameModel.gameData.attacker);
                        GameModel.AddHand(GameModel.gameData.attacker);
                    }
                }
                else
                {
                    resourceCost = 0;
                }
            }
        }

        if (isShadowEnergy)
        {
            // Durability-based cards get no refund of either kind.
            if (GameModel.gameData.attacker.usesDurability == false)
            {
                GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + resourceCost);
            }
        }
        else
        {
            if (GameModel.gameData.attacker.usesDurability == false)
            {
                GameModel.RenewResources(resourceCost);
            }
        }

        // Clears the attack flag on every non-returning path before switching back to the action
        // state.
        GameModel.gameData.isAttacking = false;
        GameModel.GameStateActivate(GameState.GameStateType.action);
    }
}
