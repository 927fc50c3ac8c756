/*
 * Runs the match's turn-phase state machine: holds the current phase, how long it has lasted and a
 * lock flag, and is driven from two sides. GameStateActivate performs transitions: it filters
 * requests against input blocking, attack animations, the lock and finished results, then runs the
 * new phase's entry work (camera, draws, highlights, help prompts). Update is called each frame
 * with the elapsed time and advances phases on timers: initializing to dealing to sacrifice,
 * replaying queued attacks during draw, ending the turn after discard, and reporting or loading
 * the result once a game-over phase has lasted a second. Most effects go through the static
 * GameModel and GameManager.
 */
using UnityEngine;

public class GameState
{
    public enum GameStateType
    {
        initializing,
        /// <summary>
        /// setup is an alias with the same value as initializing, so dealing and later members
        /// continue numbering from it; a new GameState starts in initializing because that is the
        /// enum's zero value.
        /// </summary>
        setup = initializing,
        dealing,
        draw,
        sacrifice,
        action,
        target,
        discard,
        victory,
        defeat,
        tie,
        /** For multiplayer **/
        waiting,
    }

    private GameStateType gameState;
    /// <summary>
    /// When true, GameStateActivate ignores every request except victory, defeat and tie.
    /// </summary>
    private bool lockGameState;
    /// <summary>
    /// Seconds spent in the current phase, accumulated by Update and zeroed on every hard
    /// transition; the timed checks in Update compare against it.
    /// </summary>
    private float stateTime;

    public GameState()
    {
    }

    /// <summary>
    /// Copies the phase, lock flag and elapsed time, so the copy resumes with the same timers.
    /// </summary>
    public GameState(GameState copy)
    {
        gameState = copy.gameState;
        lockGameState = copy.lockGameState;
        stateTime = copy.stateTime;
    }


    public GameStateType CurGameState()
    {
        return gameState;
    }

    public void LockGameState(bool isLocked)
    {
        lockGameState = isLocked;
    }

    public void ResetStateTime()	//yuo need to reset state time after game state is set upon load so that timeouts and other things work properly
    {
        stateTime = 0;
    }

    /// <summary>
    /// Sets the phase directly, bypassing every guard and entry action in GameStateActivate; only
    /// the timer is reset.
    /// </summary>
    public void SetGameState(GameStateType newState)
    {
        gameState = newState;
        stateTime = 0;
    }

    /// <summary>
    /// Requests a phase change. With softChange false, the new phase replaces the old one, the
    /// timer resets and that phase's entry work runs. With softChange true, the phase may change
    /// only out of action or target, and the timer and entry work are skipped.
    /// </summary>
    public void GameStateActivate(GameStateType newState, bool softChange)
    {
        //pause controllers during state switch
        if (GameModel.game != null)
        {
            // The controller pause is issued before any of the guards below, so even a rejected
            // request pauses input for half a second.
            GameModel.game.PauseControllers(0.5f);
        }


        // While input is blocked, only game-over phases and draw get through; e.g. a request for
        // action with a countdown above zero is dropped.
        if (GameModel.game != null && GameModel.game.blockedInputCountdown > 0 && newState != GameStateType.victory && newState != GameStateType.defeat && newState != GameStateType.tie && newState!= GameStateType.draw)
        {
            return;
        }

        // A running attack animation holds back everything but the three game-over phases,
        // including draw.
        if (GameModel.gameData.doingAttackAnimation && newState != GameStateType.victory && newState != GameStateType.defeat && newState != GameStateType.tie)
        {
            return;
        }

        if (lockGameState && newState != GameStateType.victory && newState != GameStateType.defeat && newState != GameStateType.tie)
        {
            return;
        }

        // This cleanup runs for any request that passes the three guards, even if the game-over
        // checks below then reject it, so highlights and the cast card are cleared either way.
        GameModel.UnhighlightCards();
        GameModel.gameData.CastedCard = null;
        if (GameModel.game != null)
        {
            GameModel.game.HideCard();
            GameModel.game.UpdateHand();
        }

        // Side 0 is the local player; the camera choices and the highlighting and help below
        // branch on it.
        int turn = GameModel.CurSide();

        //game is before game over, but somehow it switches to victory, switch it to tie instead
        if (gameState == GameStateType.defeat  )
        {
            if (newState == GameStateType.victory)
            {
                newState = GameStateType.tie;
            }
            else
            {
                return;
            }
        }

        // Once victory is reached, only a defeat request is accepted, and it becomes a tie; the
        // defeat branch above mirrors this, and a tie accepts nothing.
        if (gameState == GameStateType.victory)
        {
            if (newState == GameStateType.defeat)
            {
                newState = GameStateType.tie;
            }
            else
            {
                return;
            }
        }

        if (gameState == GameStateType.tie)
        {
           return;
        }

        // Soft changes refresh the current phase's highlights without rerunning its entry work,
        // since UnhighlightCards above has just cleared them.
        if (softChange)
        {
            if (gameState == GameStateType.action || gameState == GameStateType.target)
            {
                // Only action and target can be left softly, and stateTime is not reset, so the
                // phase keeps the previous phase's elapsed time.
                gameState = newState;
                if (turn == 0)
                {
                    GameModel.HighlightCards();
                }
            }
            else if (gameState == GameStateType.sacrifice)
            {
                // In sacrifice the phase is kept, and the whole hand is highlighted again; the
                // cards are drawn only for the local side.
                if (turn == 0)
                {
                    for (int i = 0; i < GameModel.HandCount(); i++)
                    {
                        GameModel.gameData.highlightedCards.Add(GameModel.GetHand(i));
                    }

                    if (GameModel.game != null)
                    {
                        GameModel.game.DrawHighlightedCards();
                    }
                }
                else
                {
                    for (int i = 0; i < GameModel.HandCount(); i++)
                    {
                        GameModel.gameData.highlightedCards.Add(GameModel.GetHand(i));
                    }
                }
            }
            
            return;
        }
        else
        {
            gameState = newState;
        }
        // Reached only on a hard change; the switch below is the entry work of the phase just set.
        stateTime = 0;

        switch (gameState)
        {
            case GameStateType.waiting:

                if (GameModel.game != null)
                {
                    CameraControl.MoveCamera(CameraControl.CameraPosition.All);
                }
                break;
            case GameStateType.initializing:
                GameModel.turnCounter = 0;
                GameModel.model.lastTurnCounterWhenStandardDrawHappened = 0;
                if ( GameModel.game != null )
                {
                    CameraControl.MoveCamera(CameraControl.CameraPosition.All);
                }

                // Offline, or with no match id, the starting side is random: Random.Range with int
                // arguments excludes the upper bound, so it yields 0 or 1.
                if (GameModel.game == null || GameManager.mid == 0)
                {
                    GameModel.SetCurSide( Random.Range(0, 2) );
                }
                else
                {
                    // Both clients derive the same seat from the match id, and the player listed
                    // as mpName2 flips it, so each sees the opposite side. With mid 7 the first
                    // player gets side 1, and the second gets 0.
                    int curSide = GameManager.mid % 2;
                    if (GameManager.mpName2 == GameManager.Instance.playerName )
                    {
                        curSide = 1 - curSide;
                    }
                    GameModel.SetCurSide(curSide);
                }
                break;
            case GameStateType.dealing:
                if (GameModel.game != null)
                {
                    CameraControl.MoveCamera(CameraControl.CameraPosition.All);
                }
                GameManager.mpTimeSinceMove = 0;
                break;

            case GameStateType.draw:
                if (GameModel.game != null)
                {
                    if (turn == 0)
                    {
                        CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
                    }
                    else
                    {
                        CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
                    }
                    GameModel.UpdateAvailableMana();
                }

                // Draws once per turn counter value, so re-entering draw in the same turn draws
                // nothing. Right after initializing both counters are 0, so no draw happens until
                // turnCounter changes.
                if (GameModel.model.lastTurnCounterWhenStandardDrawHappened != GameModel.turnCounter)
                {
                    GameModel.Draw(turn);
                    GameModel.model.lastTurnCounterWhenStandardDrawHappened = GameModel.turnCounter;
                }
                GameManager.mpTimeSinceMove = 0;
                break;
            case GameStateType.sacrifice:
                if (GameModel.game != null)
                {
                    if (turn == 0)
                    {
                        CameraControl.MoveCamera(CameraControl.CameraPosition.Hero);
                    }
                    else
                    {
                        CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
                    }
                }

                // Every card in hand becomes a sacrifice candidate for either side; only the local
                // side also gets the cards drawn and help prompts.
                if (turn == 0)
                {
                    for (int i = 0; i < GameModel.HandCount(); i++)
                    {
                        GameModel.gameData.highlightedCards.Add(GameModel.GetHand(i));
                    }

                    if (GameModel.game != null)
                    {
                        GameModel.game.DrawHighlightedCards();
                        // These checks are independent, so more than one help prompt can be
                        // requested; e.g. with 6 resources, 2 cards in hand and an ally, both
                        // sacrificeSkip and dragAndDrop are shown.
                        if (GameModel.ResourcesCount() == 0)
                        {
                            GameModel.game.ShowHelp(HeaderMenu.HelpID.sacrifice);
                        }
                        if (GameModel.ResourcesCount() == 1)
                        {
                            GameModel.game.ShowHelp(HeaderMenu.HelpID.sacrificeMore);
                        }
                        if (GameModel.ResourcesCount() > 5 || GameModel.HandCount() < 3)
                        {
                            GameModel.game.ShowHelp(HeaderMenu.HelpID.sacrificeSkip);
                        }
                        if (GameModel.AlliesCount() > 0 && GameModel.ResourcesCount() > 3)
                        {
                            GameModel.game.ShowHelp(HeaderMenu.HelpID.dragAndDrop);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < GameModel.HandCount(); i++)
                    {
                        GameModel.gameData.highlightedCards.Add(GameModel.GetHand(i));
                    }
                }
                GameManager.mpTimeSinceMove = 0;
                break;

            case GameStateType.action:
                CameraControl.MoveCamera(CameraControl.CameraPosition.All, true);
                // The per-action flags are cleared on each entry into action so a previous ability
                // or attack does not carry over.
                GameModel.gameData.isAbility = false;
                GameModel.gameData.isAttacking = false;
                GameModel.gameData.usedShadowEnergy = false;
                GameModel.RefreshStatus();
                GameModel.GetActionReadyCards();

                if (turn == 0 && GameModel.game != null)
                {
                    GameModel.game.DrawHighlightedCards();
                    if (! GameManager.mpIsObserving )
                    {
                        // The help text depends on whether any card ended up highlighted after
                        // GetActionReadyCards; observers get no prompt.
                        if (GameModel.gameData.highlightedCards.Count == 0)
                        {
                            GameModel.game.ShowHelp(HeaderMenu.HelpID.action0);
                        }
                        else
                        {
                            GameModel.game.ShowHelp(HeaderMenu.HelpID.action1);

                        }
                    }
                }
                break;
            case GameStateType.target:

                if (GameModel.game != null)
                {
                    if (turn == 0)
                    {
                        GameModel.game.ShowHelp(HeaderMenu.HelpID.target);
                    }

                    if (GameModel.gameData.attacker != null)
                    {
                        // The selected attacker is moved to the cast position when targeting
                        // starts.
                        GameModel.gameData.attacker.cardScript.MoveToCastPosition();
                    }
                }
                break;
            case GameStateType.discard:
                if (GameModel.game != null)
                {
                    if (turn == 0)
                    {
                        // Discard points the camera at the opposite side from the one whose turn
                        // it is.
                        CameraControl.MoveCamera(CameraControl.CameraPosition.Enemy);
                    }
                    else
                    {
                        CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Advances the phase timer by deltaTime and runs the current phase's timed behavior; it must
    /// be called every frame for the timeouts to progress.
    /// </summary>
    public void Update(float deltaTime)
    {
        stateTime += deltaTime;

        switch (CurGameState())
        {
            case GameStateType.waiting:
                // Holding mpTimeSinceMove at zero keeps the move timer from running while the
                // match waits to start.
                GameManager.mpTimeSinceMove = 0;
                // Once both player names are filled in, the multiplayer game starts; otherwise a
                // finished match is resolved from mpVictor.
                if (GameManager.mpName2 != string.Empty && GameManager.mpName1 != string.Empty)
                {
                    GameModel.game.StartMPGame();
                }
                else if (GameManager.mpState == "finished")
                {
                    if (GameManager.mpVictor == "DRAW")
                    {
                        GameModel.GameStateActivate(GameState.GameStateType.tie);
                    }
                    else if (GameManager.mpVictor.Replace("*", string.Empty) == GameManager.Instance.playerName.Replace("*", string.Empty))
                    {
                        GameModel.GameStateActivate(GameState.GameStateType.victory);
                    }
                    else
                    {
                        GameModel.GameStateActivate(GameState.GameStateType.defeat);
                    } 
                }
                else if (GameModel.game.firstPing || stateTime > 5f)
                {
                    GameModel.game.firstPing = false;
                    if (GameManager.mpIsObserving)
                    {
                        GameManager.LobbyPing();
                    }
                    stateTime = 0f;
                }
                break;
            case GameStateType.initializing:
                if (stateTime > 2.0f)
                {
                    // After two seconds in initializing, match statistics are reset before the
                    // hard switch to dealing.
                    Singleton<MatchStats>.Instance.Reset();
                    GameStateActivate(GameStateType.dealing, false);
                }
                break;
            case GameStateType.dealing:
                // stateTime equals deltaTime only on the first Update after entering dealing,
                // because the transition zeroed it; this makes the deal happen once. Six rounds
                // alternate between sides, giving each side six cards.
                if (stateTime == deltaTime)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        GameModel.Draw(0);
                        GameModel.Draw(1);
                    }
                }

                // The remaining time up to 6 seconds is left for the deal, then play moves to
                // sacrifice.
                if (stateTime > 6.0f)
                {
                    GameStateActivate(GameStateType.sacrifice, false);
                }
                break;
            case GameStateType.draw:
                // Queued attacks are replayed one per second: each pass handles only the head of
                // the queue and then zeroes stateTime. The wait also stops while an attack
                // animation runs.
                if (stateTime > 1.0f)
                {
                    if (GameModel.gameData.doingAttackAnimation == false)
                    {
                        // queuedAttackers and queuedTargets are parallel lists; index 0 of each
                        // forms one pending attack.
                        if (GameModel.model.queuedAttackers.Count > 0)
                        {
                            if (GameModel.AlliesContains(GameModel.model.queuedAttackers[0]))
                            {
                                // If the queued target is still an ally it is attacked as queued;
                                // otherwise a replacement is chosen among the other allies.
                                if (GameModel.AlliesContains(GameModel.model.queuedTargets[0]))
                                {
                                    GameModel.Attack(GameModel.model.queuedAttackers[0], GameModel.model.queuedTargets[0]);
                                }
                                else
                                {
                                    System.Collections.Generic.List<ShadowEraCard> allies = new System.Collections.Generic.List<ShadowEraCard>();
                                    for (int i = 0; i < GameModel.AlliesCount(); i++)
                                    {
                                        if (GameModel.GetAlly(i) != GameModel.model.queuedAttackers[0])
                                        {
                                            allies.Add(GameModel.GetAlly(i));
                                        }
                                    }

                                    if (allies.Count > 0)
                                    {
                                        if (GameModel.model.queuedAttackers[0].CanAttack())
                                        {
                                            // The replacement index is deterministic so both
                                            // clients pick the same ally: it uses the match id, or
                                            // qid when there is no match id. With mid 7 and 3
                                            // candidates, index 1 is chosen.
                                            int rand = 0;
                                            if (GameManager.mid != 0)
                                            {
                                                rand = GameManager.mid % allies.Count;
                                            }
                                            else
                                            {
                                                rand = GameManager.qid % allies.Count;
                                            }
                                            GameModel.Attack(GameModel.model.queuedAttackers[0], allies[rand]);
                                        }
                                    }
                                }
                            }
                            // The queue head is removed whether or not an attack was made, so an
                            // attacker that is no longer an ally, or cannot attack, is dropped.
                            stateTime = 0;
                            GameModel.model.queuedAttackers.RemoveAt(0);
                            GameModel.model.queuedTargets.RemoveAt(0);
                        }
                        else
                        {
                            // With the queue empty, play moves on to sacrifice.
                            GameStateActivate(GameStateType.sacrifice, false);
                        }
                    }
                }
                break;
            case GameStateType.discard:
                if (stateTime > 1.0f)
                {
                    // After one second the turn ends, but only while input is not blocked;
                    // otherwise it is checked again each frame.
                    if (GameModel.game != null && GameModel.game.blockedInputCountdown <= 0)
                    {
                        GameModel.EndTurn();
                    }
                }
                break;
            case GameStateType.victory:
                if (stateTime > 1.0f)
                {
                    if (GameModel.game != null)
                    {
                        // A participant in a networked match reports the result to the server
                        // once, guarded by exiting; an offline game, or an observer, loads the
                        // result scene instead.
                        if (GameManager.mid != 0 && !GameManager.mpIsObserving)
                        {
                            if ( !GameModel.game.exiting )
                            {
                                GameManager.SFSEndGame(GameManager.Instance.playerName);
                                GameModel.game.exiting = true;
                            } 
                        }
                        else
                        {
                            GameManager.LoadScene("Victory");
                            GameModel.game.exiting = true;
                        }
                        
                    }
                }
                break;
            case GameStateType.defeat:
                if (stateTime > 1.0f)
                {
                    if (GameModel.game != null)
                    {
                        if (GameManager.mid != 0 && !GameManager.mpIsObserving)
                        {
                            if ( !GameModel.game.exiting)
                            {
                                // On defeat the winner reported is whichever of the two match
                                // names is not the local player.
                                if (GameManager.mpName1 != GameManager.Instance.playerName)
                                {
                                    GameManager.SFSEndGame(GameManager.mpName1);
                                }
                                else
                                {
                                    GameManager.SFSEndGame(GameManager.mpName2);
                                }

                                GameModel.game.exiting = true;
                            }
                            
                        }
                        else
                        {
                            GameManager.LoadScene("Defeat");
                            GameModel.game.exiting = true;
                        }
                    }
                }
                break;
            case GameStateType.tie:
                if (stateTime > 1.0f)
                {
                    if (GameModel.game != null)
                    {
                        if (GameManager.mid != 0 && !GameManager.mpIsObserving)
                        {
                            if (!GameModel.game.exiting)
                            {
                                // A tie is reported with the same "DRAW" victor string that the
                                // waiting phase recognizes.
                                GameManager.SFSEndGame("DRAW");
                                GameModel.game.exiting = true;
                            }
                        }
                        else
                        {
                            GameManager.LoadScene("Draw");
                            GameModel.game.exiting = true;
                        }
                    }
                }
                break;

        }

    }

}
