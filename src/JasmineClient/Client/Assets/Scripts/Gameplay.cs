/*
 * Runs one match scene: it sets up the board, moves cards between zones, keeps turn and input
 * timers and draws the match's on-screen GUI. Init builds a fresh GameModel, loads both decks into
 * cards and picks controllers: the player against the AI when GameManager.mid is 0, otherwise
 * against a replay controller. Start then either builds the card objects at once or connects and
 * waits, and _StartMPGame builds them later for multiplayer. Each frame Update advances the
 * countdowns, the model, the current side's controller, the multiplayer turn timer and the queued
 * draw animations. UpdateHand tweens every zone to its Playmat slots, and the input handlers read
 * the shared flags blockedInput, waitForInput and clickedCard.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Gameplay : MonoBehaviour
{
	/// <summary>
	/// Filled on the first successful read of Instance and reused after that.
	/// </summary>
	private static Gameplay _instance;

	public GameModel gameModel;
	
	/// <summary>
	/// Signature for the callbacks that DoEffect runs once its effect time has passed, or at once
	/// while the model is simulating.
	/// </summary>
	public delegate void CallbackFunction();
	/// <summary>
	/// Guards Init, which both the Instance getter and Awake call, so its setup runs only once per
	/// component.
	/// </summary>
	private bool initialized = false;
	public Texture2D tooltipCastcost;
	public Texture2D tooltipAttack;
	public Texture2D tooltipHealth;
	public Texture2D tooltipShadowEnergy;
	public Texture2D tooltipClassRestriction;
	public Texture2D tooltipHeroClass;
	public GameObject environment;
	public GameObject playerPlaymat;
	public GameObject playerMat1;
	public GameObject playerMat2;
	public GameObject enemyPlaymat;
	public GameObject enemyMat1;
	public GameObject enemyMat2;
	public AudioSource soundTurnStart;
	/// <summary>
	/// Set once the turn-start sound has been handled for the player's turn, and cleared on every
	/// frame that side 1 is current, so the sound is considered once per player turn.
	/// </summary>
	private bool playedTurnStart = false;

	/// <summary>
	/// Card ids per side, index 0 for the player and 1 for the enemy. Init fills them from
	/// GameManager, _StartMPGame replaces them with the multiplayer decks, and CreateObjects turns
	/// them into objects.
	/// </summary>
	public List<int>[] cards = new List<int>[2];

	/// <summary>
	/// Test menu position in OnGUI: -1 shows the set choice, 0 the category list, and any other
	/// value a list of card buttons or a back button.
	/// </summary>
	private int testingClass = -1;
	private CardSet testingSet;

	public GameObject playerGraveyard;
	/// <summary>
	/// Card currently enlarged by ShowCard, or null. CardClick, OnMouseOver and the swipe handlers
	/// all check it first.
	/// </summary>
	public ShadowEraCard clickedCard = null;
	/// <summary>
	/// Previous clickedCard, saved by HideCard, so clicks and hovers can wait until that card's
	/// sTween has finished moving back.
	/// </summary>
	private ShadowEraCard clickedLastCard = null;
	public ShadowEraCard clickedCardAttachment = null;
	/// <summary>
	/// Loaded lazily in OnGUI on the first frame that a hero exists. Index 0 is drawn at the left
	/// edge and index 1 at the right edge.
	/// </summary>
	private Texture2D[] heroIcon = new Texture2D[2];
	private Texture2D[] heroEpic = new Texture2D[2];
	private Texture2D healthBar;
	private Texture2D healthBarRed;
	private Texture2D noWirelessImg;
	private Texture2D sleepingImg;
	/// <summary>
	/// Indexed by side. Update and OnGUI call only the controller of GameModel.CurSide().
	/// </summary>
	public GameController[] controllers = new GameController[2]; 
	public bool firstPing = false;

	/// <summary>
	/// While true, CardClick ignores clicks and Update does not run the controllers. ShowHelp and
	/// BlockInput set it, and OnHelpOK or the end of blockedInputCountdown clear it.
	/// </summary>
	public bool blockedInput = false;
	public float blockedInputCountdown = 0;
	/// <summary>
	/// While true, the controllers are not updated. A player click clears it, and on the enemy's or
	/// an observer's turn it clears once clickedCard stops moving.
	/// </summary>
	public bool waitForInput = false;
	public bool showingHelp = false;
	/// <summary>
	/// While positive, OnMouseOver shows no popup. When it runs out, Update hides any popup.
	/// </summary>
	public float blockedPopupCountdown = 0;

	public int turnCounter;
	/// <summary>
	/// Set back to 0 on every Update; OnGUI draws one of six tooltip textures for the values 1 to
	/// 6.
	/// </summary>
	private int showTooltip;
	private bool showChat;
	private bool chatFocused;
	private string chatText = string.Empty;
	/// <summary>
	/// Chat text drawn last time. When the joined history differs, OnGUI moves the scroll view and
	/// stores the new text.
	/// </summary>
	public string oldChatHistory = string.Empty;
	public Vector2 scrollPosition;
	/// <summary>
	/// True while an UpdateTournament coroutine is waiting, so the coroutine Update starts on every
	/// frame exits at once instead of stacking.
	/// </summary>
	private bool IsUpdateTornament;

	public Gameplay()
	{
	}
	
	/// <summary>
	/// Lazy singleton. On first use it finds the GameObject named "Gameplay", takes its component,
	/// runs Init and stores the instance in GameModel.game. With no such object it returns null and
	/// leaves _instance unset, so the next read searches again.
	/// </summary>
	public static Gameplay Instance
	{
		get
		{
			if(_instance == null)
			{
				GameObject go = GameObject.Find("Gameplay");
				if(go == null)
				{
					return null;
				}
				_instance = go.GetComponent<Gameplay>();
				_instance.Init();
				GameModel.game = _instance;
			}
			return _instance;
		}
	}

	/// <summary>
	/// Turned on by the editor-only "Test Mode" button. Update then activates the action state
	/// once, tracked by testingActivated.
	/// </summary>
	public bool isTesting = false;
	private bool testingActivated = false;

	/// <summary>
	/// Once true, Update does nothing except load the multiplayer result scene, and OnGUI's
	/// disconnect countdown no longer loads Defeat again.
	/// </summary>
	public bool exiting = false;

	/// <summary>
	/// Replaces the music playlist with the three battle songs before anything else, and clears the
	/// texture preloader's queue.
	/// </summary>
	public IEnumerator Start()
	{
		HeaderMenu header = HeaderMenu.Instance;
		AudioManager am = AudioManager.Instance;
		am.Stop();
		am.ClearPlayList();
		am.AddSongToPlayList("Battle1");
		am.AddSongToPlayList("Battle2");
		am.AddSongToPlayList("Battle3");
		am.Play();

		TexturePreloader.ClearQueue();

		// Single player gets a random environment from 0 to 3. Multiplayer derives it from mid %
		// 4, so a given mid always gives the same one, e.g. mid 10 gives 2.
		int env = Random.Range(0, 4);
		if(GameManager.mid != 0)
		{
			env = GameManager.mid % 4;
		}
		environment.GetComponent<Environment>().SetEnvironment(env);

		// Resets the multiplayer ping clock, the move timer (60-second turns), the draw-offer
		// count and the game-ending flag for the new match.
		GameManager.lastMpPing = System.DateTime.Now;
		GameManager.mpTimeSinceMove = 0;
		GameManager.drawOffers = 0;
		GameManager.mpTurnTime = 60;
		GameManager.endingGame = false;

		GameObject playmat2Obj = GameObject.Find("Player Mat 2");
		if(playmat2Obj != null)
		{
			playerGraveyard = playmat2Obj.transform.FindChild("GraveyardActivate").gameObject;
		}

		// Waits one frame before hiding the header.
		yield return 0;
		header.HideHeader();

		// Single player builds every card object now and waits one second in the initializing
		// state. Multiplayer builds nothing here: it stays in waiting until StartMPGame is called.
		if(GameManager.mid == 0)
		{
			yield return StartCoroutine(CreateObjects());
			yield return 0;
			Debug.Log("Done creating cards.");
			GameModel.GameStateActivate(GameState.GameStateType.initializing);
			yield return new WaitForSeconds(1.0f);
		}
		else
		{
			// Observers connect or join only when mpState is "playing". If the server state isn't
			// "joining", a fresh connect is started; otherwise only the room join is needed.
			if(!GameManager.mpIsObserving || GameManager.mpState == "playing")
			{
				if(GameManager.SFSState != GameManager.SFSStateEnum.joining)
				{
					Debug.Log("WARNING: not pre-connected to Jasmine server!");
					GameManager.SFSConnectToServer();
				}
				else
				{
					GameManager.SFSJoinRoom();
				}
			}
			GameModel.GameStateActivate(GameState.GameStateType.waiting);
			firstPing = true;
		}
		// Registers this scene object as GameManager's current screen manager, after both
		// branches.
		GameManager.screenManagerObject = gameObject;
	}

	/// <summary>
	/// Public entry point for starting multiplayer; it only starts the coroutine, so callers don't
	/// wait for the card objects.
	/// </summary>
	public void StartMPGame()
	{
		StartCoroutine(_StartMPGame());
	}

	/// <summary>
	/// Replaces the decks loaded by Init with the multiplayer ones before CreateObjects reads
	/// cards. The initializing state is activated both before and after the objects are created,
	/// with a one-second pause in between.
	/// </summary>
	public IEnumerator _StartMPGame() 
	{
		cards[0] = GameManager.GetMPPlayerDeck();
		cards[1] = GameManager.GetMPEnemyDeck();

		GameModel.GameStateActivate(GameState.GameStateType.initializing);

		GameManager.mpTimeSinceMove = 0;
		GameManager.lastMpPing = System.DateTime.Now;
		GameManager.drawOffers = 0;
		GameManager.mpTurnTime = 60;
		
		// An observer replaces the player controller from Init, so both sides are driven by
		// ReplayController.
		if(GameManager.mpIsObserving)
		{
			controllers[0] = new ReplayController();
		}

		yield return StartCoroutine(CreateObjects());
		yield return 0;
		Debug.Log("Done creating cards.");
		
		yield return new WaitForSeconds(1.0f);
		GameModel.GameStateActivate(GameState.GameStateType.initializing);
	}

	/// <summary>
	/// Goes through Instance so the singleton is found and set up; Init's guard makes the second
	/// Init call here harmless.
	/// </summary>
	public void Awake()
	{
		Instance.Init();
		Popup.Hide ();
	}

	/// <summary>
	/// Resets the model, undo history, decks, draw queues and input flags for a new match. The
	/// initial state matches Start: initializing for single player and waiting for multiplayer.
	/// </summary>
	private void Init()
	{
		if(initialized)
		{
			return;
		}
		Time.timeScale = 1.0f;
		initialized = true;
		Debug.Log("Gameplay Init()");
		
		gameModel = new GameModel();
		GameModel.oldModels = new List<GameModel>();
		GameModel.model = gameModel;

		cards[0] = GameManager.GetPlayerDeck();
		cards[1] = GameManager.GetEnemyDeck();

		// Both queues must exist before Update's draw step and UpdateHand read their Count.
		drawQueue[0] = new List<ShadowEraCard>();
		drawQueue[1] = new List<ShadowEraCard>();

		blockedInput = false;
		clickedCard = null;
		clickedLastCard = null;
		exiting = false;

		if(GameManager.mid == 0)
		{
			GameModel.GameStateActivate(GameState.GameStateType.initializing);
		}
		else
		{
			GameModel.GameStateActivate(GameState.GameStateType.waiting);
		}

		waitForInput = false;
		// Only single-player decks are shuffled; multiplayer decks keep the order GameManager
		// returns.
		if(GameManager.mid == 0)
		{
			Utility.ShuffleList<int>(cards[0]);
			Utility.ShuffleList<int>(cards[1]);
		}
		
		// Side 0 is always the local player here. Side 1 is the AI in single player and a replay
		// controller otherwise.
		controllers[0] = new PlayerController();
		if(GameManager.mid == 0)
		{
			controllers[1] = new AIController();
		}
		else
		{
			controllers[1] = new ReplayController();
		}
	}
	
	/// <summary>
	/// Builds the board in three passes over both decks: sleeve and playmat entries are applied
	/// first, then heroes are spawned, then every other card is spawned into its deck.
	/// GameModel.SetCurSide is switched per side, because the GameModel calls act on the current
	/// side. It is reset to 0 after each pass.
	/// </summary>
	private IEnumerator CreateObjects()
	{
		for(int side = 0; side < 2; side++)
		{
			GameModel.SetCurSide(side);
			for(int i = 0; i < cards[side].Count; i++)
			{
				CardNumberInfo cni = ShadowEraCard.GetCardInfo(cards[side][i]);
				if(cni.cardSet == CardSet.Sleeves)
				{
					GameModel.SetCardBack(cni.cardNumber);
				}
				else if(cni.cardSet == CardSet.Playmat)
				{
					if(side == 0)
					{
						playerPlaymat.SetActive(true);
						// Playmat numbers at or above 540000 are reduced by it before the name is
						// built. For example, 540003 becomes 3, giving "playmat003"; 7 stays 7 and
						// gives "playmat007".
						if(cni.cardNumber >= 540000)
						{
							cni.cardNumber -= 540000;
						}
						string texName = string.Format("playmat{0:000}",cni.cardNumber);
						// Lookup order: the card asset bundle, then built-in Resources, then
						// "playmat001" as a last fallback, with the missing name logged.
						Texture tex = (Texture)GameManager.cardAssetBundle.Load(texName);
						if(tex == null)
						{
							// try loading from standard resources
							tex = (Texture)Resources.Load(texName);
						}
						if(tex == null)
						{
							// if it still doesn't exist, load default playmat and log the error for future reference
							Debug.Log("Error: Playmat not found: "+texName);
							tex = (Texture)Resources.Load("playmat001");
						}
						playerPlaymat.renderer.material.mainTexture = tex;
					}
					else
					{
						enemyPlaymat.SetActive(true);
						if(cni.cardNumber >= 540000)
						{
							cni.cardNumber -= 540000;
						}
						string texName = string.Format("playmat{0:000}",cni.cardNumber);
						Texture tex = (Texture)GameManager.cardAssetBundle.Load(texName);
						if(tex == null)
						{
							// try loading from standard resources
							tex = (Texture)Resources.Load(texName);
						}
						if(tex == null)
						{
							// if it still doesn't exist, load default playmat and log the error for future reference
							Debug.Log("Error: Playmat not found: "+texName);
							tex = (Texture)Resources.Load("playmat001");
						}
						enemyPlaymat.renderer.material.mainTexture = tex;
					}
				}
			}
		}
		GameModel.SetCurSide(0);

		for(int side = 0; side < 2; side++)
		{
			GameModel.SetCurSide(side);
			for(int i = 0; i < cards[side].Count; i++)
			{
				CardNumberInfo cni = ShadowEraCard.GetCardInfo(cards[side][i]);
				// Heroes are scaled to 1.7, the same scale UpdateHand later tweens them to. Only
				// side 0's hero gets a UIDragCard, and it starts disabled. In multiplayer an
				// observer gets no drag component at all.
				if(cni.cardType == CardType.Hero)
				{
					Vector3 pos = Playmat.HeroLocation(side);
					GameObject obj = (GameObject)Instantiate(Resources.Load("card"), pos, Quaternion.identity);
					ShadowEraCard script = new ShadowEraCard();
					script.SetObject(obj);
					script.SetCard(cards[side][i], side);
					script.originalOwner = side;
					script.SetCardBack(GameModel.CardBack(side));
					obj.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
					
					if(side == 0)
					{
						if(GameManager.mid == 0 || !GameManager.mpIsObserving)
						{
							obj.AddComponent<UIDragCard>();
							obj.GetComponent<UIDragCard>().target = obj.transform;
							obj.GetComponent<UIDragCard>().enabled = false;
						}
					}
					GameModel.SetHero(script);
				}
			}
		}
		GameModel.SetCurSide(0);

		// Single player only: a low playerLevel weakens the enemy hero, using integer division.
		// Level 2 or lower halves max health (30 gives 15, 29 gives 14). Levels 3 and 4 keep two
		// thirds (30 gives 20, 29 gives 19). Max, base and current health are all set to the new
		// value.
		if(GameManager.mid == 0)
		{
			if(GameManager.Instance.playerLevel <= 2)
			{
				ShadowEraCard hero = GameModel.GetEnemyHero();
				hero.maxHealth = hero.maxHealth/2;
				hero.baseHealth = hero.maxHealth;
				hero.curHealth = hero.maxHealth;
				hero.SetHealth(hero.maxHealth);
			}
			else if(GameManager.Instance.playerLevel <= 4)
			{
				ShadowEraCard hero = GameModel.GetEnemyHero();
				hero.maxHealth = (2*hero.maxHealth)/3;
				hero.baseHealth = hero.maxHealth;
				hero.curHealth = hero.maxHealth;
				hero.SetHealth(hero.maxHealth);
			}
		}

		yield return 0;

		// Walks index i up to the longer deck and handles that index for both sides in turn, so
		// the decks are built interleaved. A shorter deck is simply skipped once i passes its end.
		// It yields after every second index, spreading the instantiation across frames.
		int yieldCount = 0;
		int maxCount = Mathf.Max(cards[0].Count, cards[1].Count);
		for(int i = 0; i < maxCount; i++)
		{
			for(int side = 0; side < 2; side++)
			{
				GameModel.SetCurSide(side);
				if(i < cards[side].Count)
				{
					CardNumberInfo cni = ShadowEraCard.GetCardInfo(cards[side][i]);
					if(cni.cardType == CardType.Hero)
					{
						// skip
					}
					else if(cni.cardSet == CardSet.Sleeves)
					{
						// skip
					}
					else if(cni.cardSet == CardSet.Playmat)
					{
						// skip
					}
					else
					{
						// The slot comes from the current DeckCount, so each new card lands on the
						// next stack position before AddDeck counts it.
						Vector3 pos = Playmat.DeckLocation(side, GameModel.DeckCount());
						GameObject obj = (GameObject)Instantiate(Resources.Load("card"), pos, Quaternion.identity);
						ShadowEraCard script = new ShadowEraCard();
						script.SetObject(obj);
						script.SetCard(cards[side][i], side);
						script.originalOwner = side;
						script.SetCardBack(GameModel.CardBack(side));
						// Deck cards get a 180-degree turn about the forward axis and a disabled
						// drag component, which is enabled elsewhere when the card becomes
						// draggable.
						obj.transform.Rotate(Vector3.forward * 180.0f);
						obj.AddComponent<UIDragCard>();
						obj.GetComponent<UIDragCard>().target = obj.transform;
						obj.GetComponent<UIDragCard>().enabled = false;
						GameModel.AddDeck(script);
						
					}
				}
			}
			// Re-applies the current game state after each index, while the deck is still being
			// filled.
			GameModel.SetGameState(GameModel.CurGameState());
			yieldCount++;
			if(yieldCount % 2 == 0)
			{
				yield return 0;
			}
		}

		GameModel.SetCurSide(0);
	}

	/// <summary>
	/// Unity's per-frame hook. It turns on test mode once, then passes the frame time to the
	/// overload, which can also be driven with any step.
	/// </summary>
	public void Update()
	{
		if(isTesting && !testingActivated)
		{
			testingActivated = true;
			GameModel.GameStateActivate(GameState.GameStateType.action);
		}
		Update(Time.deltaTime);
	}

	public void Update(float deltaTime)
	{
		// While exiting, only a finished multiplayer game that this client played does anything:
		// it loads Draw, Victory or Defeat once. Names are compared with "*" removed, so "*name"
		// matches "name". Setting mpState to "awarded" stops the scene from loading again on the
		// next frame.
		if(exiting)
		{
			if(GameManager.mid != 0 && !GameManager.mpIsObserving && GameManager.mpState == "finished")
			{
				if(GameManager.mpVictor == "DRAW")
				{
					GameManager.LoadScene("Draw");
				}
				else if(GameManager.mpVictor.Replace("*",string.Empty) == GameManager.Instance.playerName.Replace("*",string.Empty))
				{
					GameManager.LoadScene("Victory");
				}
				else
				{
					GameManager.LoadScene("Defeat");
				}
				GameManager.mpState = "awarded";
			}
			return;
		}
		// When the input block runs out, input is released and the action state is activated with
		// the true flag.
		if(blockedInputCountdown > 0)
		{
			blockedInputCountdown -= deltaTime;
			if(blockedInputCountdown <= 0)
			{
				blockedInput = false;
				GameModel.GameStateActivate(GameState.GameStateType.action, true);
			}
		}

		if(blockedPopupCountdown > 0)
		{
			blockedPopupCountdown -= deltaTime;
			if(blockedPopupCountdown <= 0)
			{
				blockedPopupCountdown = 0;
				Popup.Hide();
			}
		}

		// The model advances every frame, before the controller runs, whatever the input flags
		// are.
		GameModel.Update(deltaTime);


		showTooltip = 0;

		// Asks for the allies help while the player's side has exactly one ally. ShowHelp blocks
		// input until the help is confirmed.
		if(GameModel.CurSide() == 0 && GameModel.AlliesCount() == 1)
		{
			ShowHelp(HeaderMenu.HelpID.allies);
		}

		// The current side's controller runs only when nothing blocks input, no click is awaited
		// and no attack animation is playing.
		if( !blockedInput &&
		    !waitForInput && blockedInputCountdown <= 0 &&
		    !GameModel.gameData.doingAttackAnimation)
		{ 
			controllers[GameModel.CurSide()].Update(deltaTime);
		}
		
		// On the enemy's turn or while observing, the wait ends by itself once the enlarged card's
		// sTween stops. On the player's own turn only CardClick ends it.
		if(waitForInput)
		{
			if(GameModel.CurSide() == 1 || GameManager.mpIsObserving)
			{
				if(clickedCard != null) 
				{
					if(!sTween.IsMoving(clickedCard.gameObject))
					{
						waitForInput = false;
					}
				}
			}
		}

		// Multiplayer turn timer, for a player who is not observing. It counts only on side 0's
		// turn and only outside the setup, dealing, waiting, draw and discard states. Seconds left
		// are mpTurnTime minus the truncated elapsed time: with 60 s and 59.7 s elapsed, 1 is
		// left; at 60.2 s it is clamped to 0 and the turn is forced to end.
		if(GameManager.mid != 0 && !GameManager.mpIsObserving && !exiting && !GameManager.endingGame)
		{
			if( GameModel.CurSide() == 0 &&
			   	GameModel.CurGameState() != GameState.GameStateType.setup &&
			   	GameModel.CurGameState() != GameState.GameStateType.dealing &&
			   	GameModel.CurGameState() != GameState.GameStateType.waiting &&
			   	GameModel.CurGameState() != GameState.GameStateType.draw &&
			   	GameModel.CurGameState() != GameState.GameStateType.discard)
			{
				GameManager.mpTimeSinceMove += deltaTime;
				int tickCount = GameManager.mpTurnTime - (int)GameManager.mpTimeSinceMove;
				if(tickCount <= 0)
				{
					tickCount = 0;
				}
				
				if(tickCount <= 0)
				{
					// The state is locked while the timeout is handled. A pending target is
					// resolved or cancelled, the card is hidden, the timer is reset, endTurn is
					// recorded and the game moves to discard.
					GameModel.LockGameState(true);

					if(GameModel.CurGameState() == GameState.GameStateType.target)
					{
						// When targeting can't be cancelled, the first legal target is chosen: the
						// first ability target, or null if there are none, for abilities, and the
						// first ordinary target otherwise. The cast or ability then completes as
						// if picked by hand.
						ShadowEraCard target;
						// try to cancel target to keep it legit (some abilities target allies, some target enemies)
						if(!GameModel.gameData.attacker.CanBeCanceled())
						{
							if(GameModel.gameData.isAbility)
							{
								if(GameModel.gameData.attacker.GetAbilityTargets().Count == 0)
								{
									target = null;
								}
								else
								{
									target = GameModel.gameData.attacker.GetAbilityTargets()[0];
								}
							}
							else
							{
								target = GameModel.gameData.attacker.GetTargets()[0];
							}
						
							// record the target choice, or it will be wrong in upstream games.
							GameManager.RecordMove(GameManager.MoveTypeEnum.target, target);
							
							// set the target and one contained within GameModel.gameData.  The object references
							// need to match or the target won't be removed from the list and the controller's
							//  callback stack will overflow as it tries remove the same target over and over until timeout.
							if(target != null)
							{
								GameModel.gameData.target = target;	
								GameModel.gameData.attacker.SetTarget(GameModel.gameData.target);
							}
							// The counters advance even when no target was found, so the targeting
							// step still counts as done.
							GameModel.gameData.targetsNeeded--;
							GameModel.gameData.targetsPicked++;

							if(GameModel.gameData.isAbility)
							{
								GameModel.gameData.attacker.OnUseAbility();
								GameModel.OnCardAbility(GameModel.gameData.attacker);
							}
							else
							{
								GameModel.gameData.attacker.OnCast();
								GameModel.OnCardCast(GameModel.gameData.attacker);
							}

							if(GameModel.gameData.usedShadowEnergy)
							{
								GameModel.OnUsedShadowEnergy(GameModel.gameData.attacker);
							}
						}
						else
						{
							controllers[0].CancelTargeting();
						}
					}
					HideCard();

					GameManager.mpTimeSinceMove = 0;
					GameManager.mpTurnTime = 60;
					GameModel.LockGameState(false);

					GameManager.RecordMove(GameManager.MoveTypeEnum.endTurn, null);									

					GameModel.GameStateActivate(GameState.GameStateType.discard);
					GameModel.SetGameState(GameState.GameStateType.discard);
				}
			}
			// During a tournament this starts UpdateTournament every frame, but the
			// IsUpdateTornament guard lets only one run at a time, so the update happens about
			// every 15 seconds.
			if(GameManager.tid > 0)
			{
				StartCoroutine(UpdateTournament());
			}
		}

		// play the "turn start" if it is user's turn.
		// avoid playing during MP REPLAY of other user playing their turn.
		if(!playedTurnStart && GameModel.CurSide() == 0 && GameModel.CurGameState() == GameState.GameStateType.sacrifice && !GameManager.mpIsObserving)
		{
			playedTurnStart = true;
			// The sound is on by default: the "TurnStartNotification" preference falls back to 1
			// when unset.
			int play = PlayerPrefs.GetInt("TurnStartNotification", 1);
			if(play == 1)
			{
				soundTurnStart.Play();
			}
		}
		
		// reset flag.  it will be re-played on player turn.
		if(GameModel.CurSide() == 1)
		{
			playedTurnStart = false;
		}

		// Draw animations are spaced DRAW_DELAY (0.7 s) apart, at most one per side per step. The
		// countdown keeps falling while the queues are empty, so the first card queued after a
		// pause starts on the very next frame.
		drawQueueCountdown -= deltaTime;
		if(drawQueueCountdown <= 0)
		{
			if(drawQueue[0].Count > 0)
			{
				ProcessDrawCard(0);
			}
			if(drawQueue[1].Count > 0)
			{
				ProcessDrawCard(1);
			}
			drawQueueCountdown = DRAW_DELAY;
		}
	}

	/// <summary>
	/// Waits 15 seconds and then asks GameManager for a tournament update. The flag drops only
	/// after the call returns.
	/// </summary>
	private IEnumerator UpdateTournament()
	{
		if(IsUpdateTornament)
		{
			yield break;
		}
		IsUpdateTornament = true;
		yield return new WaitForSeconds(15.0f);
		GameManager.TournamentUpdate(true);
		IsUpdateTornament = false;
	}

	/// <summary>
	/// Turns on the highlight of each card in gameData.highlightedCards, except cards in the hand
	/// when side 1 is current. Observers get no highlights at all.
	/// </summary>
	public void DrawHighlightedCards()
	{
		if(GameManager.mpIsObserving)
		{
			return;
		}
		for(int i = 0; i < GameModel.gameData.highlightedCards.Count; i++)
		{
			ShadowEraCard card = GameModel.gameData.highlightedCards[i];
			bool turnOn = true;
			if(GameModel.HandContains(card))
			{
				if(GameModel.CurSide() == 1)
				{
					turnOn = false;
				}
				else if(GameManager.mpIsObserving)
				{
					turnOn = false;
				}
			}
			if(turnOn)
			{
				card.HighlightCard(true);
			}
		}
	}

	

	/// <summary>
	/// Skipped while simulating. Controllers pause only when timeDelay is longer than the input
	/// block still left: with 0.4 s left, a 1.0 s request pauses both controllers for the full 1.0
	/// s, while a 0.3 s request does nothing.
	/// </summary>
	public void PauseControllers(float timeDelay)
	{
		if(GameModel.isSimulating)
		{
			return;
		}
		float delta = timeDelay - blockedInputCountdown;
		if(delta <= 0)
		{
			return;
		}
		for(int side = 0; side < 2; side++)
		{
			controllers[side].Pause(timeDelay);
		}
	}

	public void UpdateHand()
	{
		UpdateHand(false);
	}

	/// <summary>
	/// Re-lays out both sides at once, with no delay, then blocks popups for half a second so none
	/// appears over cards in motion.
	/// </summary>
	public void UpdateHand(bool forceUpdate)
	{
		UpdateHand(0, 0, forceUpdate);
		UpdateHand(1, 0, forceUpdate);
		BlockPopups(0.5f);
	}

	/// <summary>
	/// Hides any current popup and keeps new ones off for the given seconds, through Update's
	/// countdown and OnMouseOver's check.
	/// </summary>
	public void BlockPopups(float countdown)
	{
		Popup.Hide();
		blockedPopupCountdown = countdown;
	}

	/// <summary>
	/// Tweens every card of one side to its zone slot over 0.5 s, starting after curDelay. It
	/// returns curDelay + 0.5 so callers can chain later moves, e.g. 0 gives 0.5. It returns 0 and
	/// moves nothing while input is blocked (unless forced), in the waiting state, while simulating
	/// or while input is awaited.
	/// </summary>
	public float UpdateHand(int side, float curDelay, bool forceUpdate)
	{
		if(blockedInputCountdown > 0 && !forceUpdate)
		{
			return 0;
		}
		if(GameModel.CurGameState() == GameState.GameStateType.waiting)
		{
			return 0 ;
		}
		if(GameModel.isSimulating)
		{
			return 0;
		}
		if(waitForInput)
		{
			return 0;
		}
		// Skips a side with a draw animation still queued or in flight, because OnDrawCardComplete
		// lays out that hand itself.
		if(drawCardInProcess[side] > 0 || drawQueue[side].Count > 0)
		{
			return 0;
		}
		int curSide = GameModel.CurSide();
		// GameModel getters read the current side, so the side is switched here and the caller's
		// side is restored before returning.
		GameModel.SetCurSide(side);
		GameObject obj = null;

		if(GameModel.GetHero() != null)
		{
			obj = GameModel.GetHero().gameObject;
		}
		if(obj != null)
		{
			sTween.stop(obj);
			obj.transform.parent = null;	// detaching from camera necessary to allow animation
			
			sTween.scaleTo(obj, 0.5f, curDelay, 1.7f, 1.7f, 1.7f);
			sTween.moveTo(obj, 0.5f, curDelay, Playmat.HeroLocation(side));
			sTween.rotateTo(obj, 0.5f, curDelay, Vector3.zero);
			ShadowEraCard heroScript = GameModel.GetHero();
			heroScript.ActivateEnergyFragments("energyFragments1_7", heroScript.isHighlighted);
		}
		obj = null;

		if(GameModel.GetCastedCard() != null)
		{
			obj = GameModel.GetCastedCard().gameObject;
		}
		if(obj != null)
		{
			sTween.stop(obj);
			obj.transform.parent = null;	// detaching from camera necessary to allow animation
			
			sTween.moveTo(obj, 0.5f, curDelay, Playmat.CastedCardLocation());
			sTween.rotateTo(obj, 0.5f, curDelay, Vector3.zero);
		}

		// The hand is sorted first, so index i gets slot i in the new order.
		GameModel.SortHand();
		for(int i = 0; i < GameModel.HandCount(); i++)
		{
			obj = GameModel.GetHand(i).gameObject;
			if(obj != null)
			{
				sTween.stop(obj);
				obj.transform.parent = null;	// detaching from camera necessary to allow animation
				// Passes -1 as the hand size, whereas OnDrawCardComplete passes an explicit count
				// that leaves out cards still being drawn.
				sTween.moveTo(obj, 0.5f, curDelay, Playmat.HandLocation(side, i, -1));
				Vector3 rotation = Playmat.HandRotation(side, i, -1);
				sTween.rotateTo(obj, 0.5f, curDelay, rotation);
			}
		}
		for(int i = 0; i < GameModel.ItemsCount(); i++)
		{
			obj = GameModel.GetItem(i).gameObject;
			if(obj != null)
			{
				sTween.stop(obj);
				obj.transform.parent = null;	// detaching from camera necessary to allow animation
				sTween.moveTo(obj, 0.5f, curDelay, Playmat.ItemsLocation(side, i));
				sTween.rotateTo(obj, 0.5f, curDelay, Playmat.ItemsRotation(side, i));
			}
		}
		for(int i = 0; i < GameModel.ResourcesCount(); i++)
		{
			obj = GameModel.GetResource(i).gameObject;
			if(obj != null)
			{
				sTween.stop(obj);
				obj.transform.parent = null;	// detaching from camera necessary to allow animation
				sTween.moveTo(obj, 0.5f, curDelay, Playmat.ResourcesLocation(side, i));
				sTween.rotateTo(obj, 0.5f, curDelay, new Vector3(0, 0, 180));
			}
		}
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			obj = GameModel.GetAlly(i).gameObject;
			if(obj != null)
			{
				sTween.stop(obj);
				obj.transform.parent = null;	// detaching from camera necessary to allow animation
				sTween.moveTo(obj, 0.5f, curDelay, Playmat.AlliesLocation(side, i));
				sTween.rotateTo(obj, 0.5f, curDelay, Vector3.zero);
			}
		}
		for(int i = 0; i < GameModel.GraveyardCount(); i++)
		{
			obj = GameModel.GetGraveyard(i).gameObject;
			if(obj != null)
			{
				sTween.stop(obj);
				obj.transform.parent = null;	// detaching from camera necessary to allow animation
				sTween.moveTo(obj, 0.5f, curDelay, Playmat.GraveyardLocation(side, i));
				// Graveyard cards turn to their slot rotation with zero duration, so they turn at
				// once when the delay ends while still moving for 0.5 s.
				sTween.rotateTo(obj, 0f, curDelay, Playmat.GraveyardRotation(side, i));
			}
		}
		for(int i = 0; i < GameModel.DeckCount(); i++)
		{
			obj = GameModel.GetDeck(i).gameObject;
			if(obj != null)
			{
				sTween.stop(obj);
				obj.transform.parent = null;	// detaching from camera necessary to allow animation
				sTween.moveTo(obj, 0.5f, curDelay, Playmat.DeckLocation(side, i));
				sTween.rotateTo(obj, 0.5f, curDelay, Playmat.DeckRotation(side, i));
			}
		}
		// Cards shown by the deck or graveyard list are parented to the camera and laid out in one
		// row at x = -57 + 38*i (-57, -19, 19 ...), 110 units in front.
		if(DeckListDisplay.isShowingDeck)
		{
			for(int i = 0; i < DeckListDisplay.displayCard.Count; i++)
			{
				obj = DeckListDisplay.displayCard[i].gameObject;
				if(obj != null)
				{
					sTween.stop(obj);
					obj.transform.parent = Camera.main.transform;
					sTween.moveTo(obj, 0.5f, curDelay, -57 + 38*i, 0, 110);
					sTween.rotateTo(obj,0, 0, 90, 180, 0);
				}
			}
		}
		if(GraveyardListDisplay.isShowingGraveYard)
		{
			for(int i = 0; i < GraveyardListDisplay.displayCard.Count; i++)
			{
				obj = GraveyardListDisplay.displayCard[i].gameObject;
				if(obj != null)
				{
					sTween.stop(obj);
					obj.transform.parent = Camera.main.transform;
					sTween.moveTo(obj, 0.5f, curDelay, -57 + 38*i, 0, 110);
					sTween.rotateTo(obj,0, 0, 90, 180, 0);
				}
			}
		}
		for(int i = 0; i < GameModel.RemovedCount(); i++)
		{
			obj = GameModel.GetRemoved(i).gameObject;
			if(obj != null)
			{
				sTween.stop(obj);
				obj.transform.parent = null;	// detaching from camera necessary to allow animation
				// Removed cards are sent to x = -600.
				sTween.moveTo(obj, 0.5f, curDelay, new Vector3(-600,0,0));
				sTween.rotateTo(obj, 0.5f, curDelay, Vector3.zero);
			}
		}
		curDelay += 0.5f;
		
		GameModel.SetCurSide(curSide);

		return curDelay;
	}

	/// <summary>
	/// Per-side queue of cards waiting for their draw animation. DrawCard appends and
	/// ProcessDrawCard takes from the front.
	/// </summary>
	public List<ShadowEraCard>[] drawQueue = new List<ShadowEraCard>[2];
	/// <summary>
	/// Per-side count of draws whose animation has started but whose OnDrawCardComplete hasn't
	/// finished yet.
	/// </summary>
	private int[] drawCardInProcess = new int[2];

	private float DRAW_DELAY = 0.7f;

	/// <summary>
	/// Only queues the card; the animation starts in Update's draw step. Input and popups are
	/// blocked for a second so the queued card isn't clicked in between.
	/// </summary>
	public void DrawCard(ShadowEraCard card, int side)
	{
		BlockInput(1f);
		BlockPopups(1f);

		drawQueue[side].Add(card);
	}

	private float drawQueueCountdown = 0;

	/// <summary>
	/// Starts the animation for the oldest queued card of a side and counts it as in process until
	/// OnDrawCardComplete. Each start renews the one-second input and popup blocks.
	/// </summary>
	private void ProcessDrawCard(int side)
	{
		ShadowEraCard card = drawQueue[side][0];
		drawQueue[side].RemoveAt(0);
		drawCardInProcess[side]++;

		BlockPopups(1f);
		BlockInput(1f);

		GameObject obj = card.gameObject;
		Quaternion quat = card.gameObject.transform.rotation;
		Vector3 endRot = quat.eulerAngles;
		// A player card is lifted 2 units and follows the "drawPathAll" or "drawPathHero" path,
		// depending on the camera position. Unless observing, it is also turned with rotateBy and
		// ends at zero rotation; observers keep its current rotation. Enemy cards follow
		// "drawPathEnemy" and keep their rotation.
		if(side == 0)
		{
			if(obj != null)
			{
				if(!GameManager.mpIsObserving)
				{
					sTween.rotateBy(card.gameObject, 0.5f, 0,0,0, -0.5f);
					endRot = Vector3.zero;
				}
				Vector3 pos = card.gameObject.transform.position;
				pos.y += 2f;
				card.gameObject.transform.position = pos;
			}
			Vector3[] path;
			if(CameraControl.curPosition == CameraControl.CameraPosition.All)
			{
				path = iTweenPath.GetPath("drawPathAll");
			}
			else
			{
				path = iTweenPath.GetPath("drawPathHero");
			}
			iTween.MoveTo(card.gameObject, iTween.Hash("path", path, "time", 0.8f, "delay", 0f, "easetype", iTween.EaseType.easeOutCubic));

		}
		else
		{
			iTween.MoveTo(card.gameObject, iTween.Hash("path", iTweenPath.GetPath("drawPathEnemy"), "time", 0.8f, "delay", 0f, "easetype", iTween.EaseType.easeOutCubic));
			quat = card.gameObject.transform.rotation;
			endRot = quat.eulerAngles;
		}
		// The card and side reach the completion coroutine through this table.
		Hashtable ht = new Hashtable();
		ht.Add("card", card);
		ht.Add("side", side);
		iTween.RotateTo(card.gameObject, iTween.Hash("rotation", endRot, "time", 0.6f, "delay", 0f, "easetype", iTween.EaseType.easeOutCubic));

		StartCoroutine(OnDrawCardComplete(ht));
	}

	/// <summary>
	/// One second after a draw starts, lays out the hand without the cards still being drawn. With
	/// 6 cards in hand, one other draw in flight and one queued, the first 4 are moved into a
	/// 4-card layout over 0.2 s. Cards that still carry an iTween are left alone. Once the side's
	/// queue is empty, the current state is re-activated with the true flag.
	/// </summary>
	public IEnumerator OnDrawCardComplete(Hashtable ht)
	{
		int side = (int)ht["side"];
		ShadowEraCard card = (ShadowEraCard)ht["card"];

		yield return new WaitForSeconds(1.0f);
		drawCardInProcess[side]--;
		int curSide = GameModel.CurSide();
		GameModel.SetCurSide(side);

		// set delay for hand.
		int fakeHandCount = GameModel.HandCount() - drawCardInProcess[side] - drawQueue[side].Count;
		for(int i = 0; i < fakeHandCount; i++)
		{
			ShadowEraCard tempCard = GameModel.GetHand(i);
			GameObject obj = tempCard.gameObject;
			if(obj != null  && !IsTweening(tempCard))
			{
				sTween.stop(obj);
				obj.transform.parent = null;	// detaching from camera necessary to allow animation
				sTween.moveTo(obj, 0.2f, 0f, Playmat.HandLocation(side, i, fakeHandCount));
				Vector3 rot = Playmat.HandRotation(side, i, fakeHandCount);
				sTween.rotateTo(obj, 0.2f, 0f, rot);
			}

		}

		GameModel.SetCurSide(curSide);
		if(drawQueue[side].Count == 0)
		{
			GameModel.GameStateActivate(GameModel.CurGameState(), true);
		}
		BlockPopups(0.5f);
		BlockInput(0.5f);

	}

	/// <summary>
	/// True while any sTween on the card has a nonzero curTime or is in progress; a card without a
	/// GameObject counts as still.
	/// </summary>
	public bool IsMoving(ShadowEraCard card)
	{
		if(card.gameObject == null)
		{
			return false;
		}
		
		sTween[] tweens = card.gameObject.GetComponents<sTween>();
		for(int i = 0; i < tweens.Length; i++)
		{
			if(tweens[i].curTime != 0 || tweens[i].inProgress)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True while the card carries any iTween component at all, as the path and rotation tweens of
	/// a draw do.
	/// </summary>
	public bool IsTweening(ShadowEraCard card)
	{
		if(card.gameObject == null)
		{
			return false;
		}
		
		iTween[] tweens = card.gameObject.GetComponents<iTween>();
		
		return tweens.Length > 0;
	}

	/// <summary>
	/// Enlarges a card in front of the camera after hiding the previous one, then queues the help
	/// tips for it. Nothing happens while simulating. A null card only hides the current one and
	/// still runs the help checks.
	/// </summary>
	public void ShowCard(ShadowEraCard card)
	{
		if(GameModel.isSimulating)
		{
			return;
		}
		GameManager.PressedGUIButton();

		HideCard();
		clickedCard = card;
		clickedCardAttachment = null;
		
		if(card != null)
		{
			if(card.gameObject != null)
			{
				sTween.stop(card.gameObject);
				card.gameObject.transform.parent = Camera.main.transform;
				sTween.moveTo(card.gameObject, 0.5f, 0f, CameraControl.GetShowCardPos(card));
				sTween.rotateTo(card.gameObject, 0.5f, 0f, CameraControl.GetShowCardRot(card));
				sTween.scaleTo(card.gameObject, 0.5f, 0f, Vector3.one);
				card.ActivateEnergyFragments("energyFragments", card.isHighlighted);

				// A card with attachments, on side 0's turn and not in observed multiplayer, moves
				// to x = -13 after half a second. Its attachments fan out at x = -46, y = -28 -
				// 0.5*i, z = 3.7 - 4.45*i: index 0 goes to (-46, -28, 3.7) and index 1 to (-46,
				// -28.5, -0.75).
				if(card.attachedCards.Count > 0 && GameModel.CurSide() == 0)
				{
					if(!GameManager.mpIsObserving || GameManager.mid == 0)
					{
						Vector3 vec = CameraControl.GetShowCardPos(card);
						sTween.moveTo(card.gameObject, 0.5f, 0.5f, -13, vec.y, vec.z);
						
						for(int i = 0; i < card.attachedCards.Count; i++)
						{
							sTween.moveTo(card.attachedCards[i].gameObject, 0.5f, 0.5f, -46, -28 - .5f*i, 3.7f - 4.45f*i);
						}
					}
				}
			}

			Popup.Hide ();
		}
		
		// Help display.
		if(GameModel.CurSide() == 0)
		{
			ShowHelp(HeaderMenu.HelpID.cardView);
			if(GameModel.AlliesContains(clickedCard) &&
			   clickedCard.ownerSide == GameModel.CurSide() &&
			   clickedCard.CanAttack())
			{
				ShowHelp(HeaderMenu.HelpID.allyAttack);
			}
			if(GameModel.AlliesContains(clickedCard) &&
			   clickedCard.ownerSide == GameModel.CurSide() &&
			   clickedCard.CanUseAbility() &&
			   GameModel.availableMana >= clickedCard.AbilityCost())
			{
				ShowHelp(HeaderMenu.HelpID.allyAbility);
			}
			if(GameModel.GetHero() == clickedCard &&
			   !HeaderMenu.Instance.helpViewed.Contains(HeaderMenu.HelpID.heroView))
			{
				ShowHelp(HeaderMenu.HelpID.heroView);
			}
			else if(GameModel.GetHero() == clickedCard &&
			        clickedCard.CanUseAbility() &&
			        clickedCard.shadowEnergy >= clickedCard.AbilityCost())
			{
				ShowHelp(HeaderMenu.HelpID.heroAbility);
			}
		}
		else
		{
			ShowHelp(HeaderMenu.HelpID.enemyCard);
		}
		
	}

	/// <summary>
	/// Returns the enlarged card to the board: fanned attachments are stacked again, the card is
	/// detached from the camera and everything is re-laid out by UpdateHand. Clears the current and
	/// attachment selections and the cast card. Nothing happens while simulating.
	/// </summary>
	public void HideCard()
	{
		if(GameModel.isSimulating)
		{
			return;
		}

		if(clickedCard != null)
		{
			if(clickedCard.gameObject != null)
			{
				List<ShadowEraCard> attachedlist = clickedCard.attachedCards;
				int i = 0;
				foreach(ShadowEraCard card in attachedlist)
				{
					i++;
					// Attachments with a nonzero local x are fanned out. They are moved back to
					// the stack offsets (0, -0.5*i, -3.5*i), with i counting from 1.
					if(card.gameObject.transform.localPosition.x != 0)
					{
						sTween.moveTo(card.gameObject, 0.25f, 0, 0, -.5f*i, -3.5f*i);
						sTween.rotateTo(card.gameObject, 0f, 0, 0, 0, 0);
					} 
				}
				clickedCard.gameObject.transform.parent = null;	// detaching from camera necessary to allow animation
				Popup.Hide();
				BlockPopups(0.5f);
			}
		}

		clickedLastCard = clickedCard;
		clickedCard = null;
		clickedCardAttachment = null;

		GameModel.gameData.CastedCard = null;

		UpdateHand();

		// If the hidden card is the attacker of an unfinished targeting step, it goes back to its
		// cast position instead of staying in the hand layout.
		if( GameModel.CurGameState() == GameState.GameStateType.target &&
		    clickedLastCard == GameModel.gameData.attacker)
		{
			GameModel.gameData.attacker.cardScript.MoveToCastPosition();
		}
	}

	/// <summary>
	/// Filters clicks in order: button cooldown, any of the three cards involved still moving, an
	/// awaited input, list displays that refuse the card, blocked input, an empty click with no
	/// card open, and the enemy's turn. What passes either toggles an attachment, closes the open
	/// card or opens the clicked one.
	/// </summary>
	public void CardClick(ShadowEraCard card)
	{
		if(GameManager.buttonPressCountdown > 0)
		{
			return;
		}
		if(clickedCard != null && IsMoving(clickedCard))
		{
			return;
		}
		if(clickedLastCard != null && IsMoving(clickedLastCard))
		{
			return;
		}
		if(card != null && IsMoving(card))
		{
			return;
		}
		
		// When input is awaited, a click only ends the wait and starts a 0.5 s button cooldown;
		// the card itself is ignored.
		if(waitForInput)
		{
			waitForInput = false;
			GameManager.buttonPressCountdown = 0.5f;
			return;
		}
		
		if(!GraveyardListDisplay.CanClick(card))
		{
			return;
		}
		if(!DeckListDisplay.CanClick(card))
		{
			return;
		}

		if(blockedInput)
		{
			return;
		}

		if(clickedCard == null && card == null)
		{
			return;
		}

		if(GameModel.CurSide() == 1)
		{
			return;
		}
		// A card parented to something other than the camera is an attachment of that parent.
		// Clicking it only toggles the attachment selection and never opens or closes the main
		// card.
		if(card != null)
		{
			if(card.gameObject != null)
			{
				if(card.gameObject.transform.parent != null)
				{
					if(card.gameObject.transform.parent != Camera.main.transform)
					{
						ShadowEraCard baseCard = card.gameObject.transform.parent.GetComponent<CardObject>().cardScript;
						if(baseCard.gameObject.transform.parent != null)
						{
							List<ShadowEraCard> attachedlist = baseCard.attachedCards;
							int i = 0;
							// A fanned attachment (nonzero local x) is raised to (0, 0.5, 0) and
							// selected, and any attachment still stacked at x = 0 is fanned out.
							// Clicking the raised one again sends it back to its fanned slot and
							// clears the selection.
							if(card.gameObject.transform.localPosition.x != 0)
							{
								foreach(ShadowEraCard tempcard in attachedlist)
								{
									i++;
									if(tempcard.gameObject.transform.localPosition.x == 0)
									{
										sTween.moveTo(tempcard.gameObject, 0.5f, 0, -46, -28 - 0.5f*i, 3.7f - 4.45f*i);
										sTween.rotateTo(tempcard.gameObject, 0f, 0, 0, 0, 0);
									}
								}
								sTween.moveTo(card.gameObject, .5f, 0, 0, .5f, 0);
								clickedCardAttachment = card;
							}
							else
							{
								foreach(ShadowEraCard tempcard in attachedlist)
								{
									i++;
									if(tempcard == card)
									{
										sTween.moveTo(tempcard.gameObject, 0.5f, 0, -46, -28 - 0.5f*i, 3.7f - 4.45f*i);
									}
								}
								clickedCardAttachment = null;
							}
						}
						return;
					}
				}
			}
		}
		
		// If existing card (other than attachments) then close card, blank this time.
		if( clickedCard == card ||
		    (clickedCard != null && card == null) )
		{
			HideCard();
			return;
		}
		else
		{
			// Cards the player may not see are never enlarged: both decks, both resource rows, any
			// hand while observing, and the enemy hand unless GameModel allows viewing it.
			if(GameModel.DeckContains(card)) // deck cards are hidden
			{
				return;
			}
			if(GameModel.EnemyDeckContains(card)) // deck cards are hidden
			{
				return;
			}
			if(GameModel.ResourcesContains(card)) // resources cards are hidden
			{
				return;
			}
			if(GameModel.EnemyResourcesContains(card)) // resources cards are hidden
			{
				return;
			}
			if(GameManager.mpIsObserving && GameModel.HandContains(card))  // both hands are hidden
			{
				return;
			}
			if(GameModel.EnemyHandContains(card) && !GameModel.CanViewEnemyHand()) // enemy hand cards are hidden
			{
				return;
			}
			
			ShowCard(card);
		}
	}

	/// <summary>
	/// Shows the hover popup only when no card is enlarged or returning, nothing is being dragged,
	/// no combat is running, no list display is open and the card is visible. A tap position from
	/// IsButtonTap hides the popup instead, and so does a targeting marker under the card.
	/// </summary>
	public void OnMouseOver(GameObject card)
	{
		if(blockedPopupCountdown > 0)
		{
			return;
		}
		if(GameManager.Instance.IsButtonTap(Input.mousePosition))
		{
			Popup.Hide();
			return;
		}
		if(card.transform.Find("Targeting(Clone)") != null)
		{
			return;
		}
		if(clickedCard != null)
		{
			return;
		}
		if(clickedLastCard != null && IsMoving(clickedLastCard))
		{
			return;
		}
		if(GameManager.isCardDraging)
		{
			return;
		}
		if(GameModel.gameData.inCombat)
		{
			return;
		}

		ShadowEraCard _script = card.GetComponent<CardObject>().cardScript;
		if(GameModel.DeckContains(_script)) // deck cards are hidden
		{
			return;
		}
		if(GameModel.EnemyDeckContains(_script)) // deck cards are hidden
		{
			return;
		}
		if(GameModel.ResourcesContains(_script)) // resources cards are hidden
		{
			return;
		}
		if(GameModel.EnemyResourcesContains(_script)) // resources cards are hidden
		{
			return;
		}
		if(GameModel.GraveyardContains(_script)) // graveyard cards are not yet displayed
		{
			return;
		}
		if(GraveyardListDisplay.isShowingGraveYard) // if displaying graveyard don't show popup
		{
			return;
		}
		if(DeckListDisplay.isShowingDeck) // if displaying deck don't show popup
		{
			return;
		}
		// Hand visibility depends on the turn: on side 0's turn the enemy hand is hidden unless
		// viewable. On side 1's turn, a hand card of the current side is hidden unless
		// CanEnemyViewEnemyHand allows it.
		if(GameModel.CurSide() == 0)
		{
			if(GameManager.mpIsObserving && GameModel.HandContains(_script)) // both hands are hidden
			{
				return;
			}
			if(GameModel.EnemyHandContains(_script) && !GameModel.CanViewEnemyHand()) // enemy hand cards are hidden
			{
				return;
			}
		} 
		else
		{
			if(GameManager.mpIsObserving && GameModel.HandContains(_script)) // both hands are hidden
			{
				return;
			}
			if(GameModel.HandContains(_script) && !GameModel.CanEnemyViewEnemyHand() && _script.ownerSide == GameModel.CurSide()) // my hand cards are hidden, except the ones I just discarded
			{
				return;
			}
		}

		// Trap cards get a popup only for their owner on side 0, and never while observing.
		if(_script.cardSubType==CardSubTypeEnum.Trap)
		{
			if(GameManager.mpIsObserving || _script.ownerSide!=0)
			{
				return;
			}
		}
		
		Popup.SetPopup(_script);
	}

	public void OnMouseOut(GameObject card)
	{
		Popup.Hide();
	}

	/// <summary>
	/// Advances a card's sTween by the given seconds instead of real time.
	/// </summary>
	public void Update(ShadowEraCard card, float seconds)
	{
		if(card.gameObject == null)
		{
			return; // don't simulate if the shadow era card object isn't defined
		}

		sTween.Simulate(card.gameObject, seconds);
	}

	/// <summary>
	/// Draws the immediate-mode GUI in layers: tooltip, hero icons and health, phase and mana
	/// labels, the multiplayer timer and connection warning, chat, the Enter key, then controller
	/// GUI, the waiting box and the test menu. Everything after the controller GUI appears only on
	/// the player's own turn while input is not blocked.
	/// </summary>
	public void OnGUI()
	{
		int scale = GameManager.GetGUIScale();

		// Tooltips.
		if(showTooltip != 0)
		{
			if(showTooltip == 1)
			{
				GUI.DrawTexture(new Rect(196, 126, tooltipCastcost.width*scale, tooltipCastcost.height*scale), tooltipCastcost);
			}
			if(showTooltip == 2)
			{
				GUI.DrawTexture(new Rect(186, 465, tooltipAttack.width*scale, tooltipAttack.height*scale), tooltipAttack);
			}
			if(showTooltip == 3)
			{
				GUI.DrawTexture(new Rect(186, 465, tooltipShadowEnergy.width*scale, tooltipShadowEnergy.height*scale), tooltipShadowEnergy);
			}
			if(showTooltip == 4)
			{
				GUI.DrawTexture(new Rect(451, 459, tooltipHealth.width*scale, tooltipHealth.height*scale), tooltipHealth);
			}
			if(showTooltip == 5)
			{
				GUI.DrawTexture(new Rect(451, 126, tooltipHeroClass.width*scale, tooltipHeroClass.height*scale), tooltipHeroClass);
			}
			if(showTooltip == 6)
			{
				GUI.DrawTexture(new Rect(451, 126, tooltipClassRestriction.width*scale, tooltipClassRestriction.height*scale), tooltipClassRestriction);
			}
		}

		GameManager.GetGUISkin();
		Rect r = new Rect();
		// Heroes & Phase.
		if(GameModel.GetHero() != null)
		{
			if(heroIcon[0] == null)
			{
				bool addEpic = false;
				bool addEpicEnemy = false;
				// A name starting with "*" adds the epic frame. In single player only the local
				// name counts. In multiplayer the frame goes to the local side when the name is
				// the local player's (an observer counts the first name as their own), and to the
				// enemy side otherwise.
				if(GameManager.mid == 0)
				{
					if(GameManager.Instance.playerName.StartsWith("*"))
					{
						addEpic = true;
					}
				}
				else
				{
					if(GameManager.mpName1.StartsWith("*"))
					{
						if(GameManager.mpIsObserving || GameManager.mpName1 == GameManager.Instance.playerName)
						{
							addEpic = true;
						}
						else
						{
							addEpicEnemy = true;
						}
					}
					if(GameManager.mpName2.StartsWith("*"))
					{
						if(GameManager.mpName2 == GameManager.Instance.playerName)
						{
							addEpic = true;
						}
						else
						{
							addEpicEnemy = true;
						}
					}
				}

				ShadowEraCard hero = GameModel.GetFirstHero();
				int heroID = hero.cardNumber;
				// Fates heroes map to icon numbers: 201 becomes 31, 202 becomes 32, and any other
				// number n becomes n + 20. So Fates hero 5 loads "GUI/hero25", while other sets
				// use the card number directly.
				if(hero.cardSet == CardSet.Fates)
				{
					if(heroID == 201)
					{
						heroID = 31;
					}
					else if(heroID == 202)
					{
						heroID = 32;
					}
					else
					{
						heroID += 20;
					}
				}
				heroIcon[0] = (Texture2D)Resources.Load("GUI/hero"+heroID);
				hero = GameModel.GetSecondHero();
				heroID = hero.cardNumber;
				if(hero.cardSet == CardSet.Fates)
				{
					if(heroID == 201)
					{
						heroID = 31;
					}
					else if(heroID == 202)
					{
						heroID = 32;
					}
					else
					{
						heroID += 20;
					}
				}
				heroIcon[1] = (Texture2D)Resources.Load("GUI/hero"+heroID);
				if(addEpic)
				{
					heroEpic[0] = (Texture2D)Resources.Load("GUI/hero_epic");
				}
				else
				{
					heroEpic[0] = null;
				}
				if(addEpicEnemy)
				{
					heroEpic[1] = (Texture2D)Resources.Load("GUI/hero_epic");
				}
				else
				{
					heroEpic[1] = null;
				}
				healthBar = (Texture2D)Resources.Load("GUI/healthbar");
				healthBarRed = (Texture2D)Resources.Load("GUI/healthbar_red");
			}
			r.x = 0;
			r.width = 55*scale;
			r.height = 53*scale;
			GUI.DrawTexture(r, heroIcon[0]);
			if(heroEpic[0]!=null)
			{
				GUI.DrawTexture(r, heroEpic[0]);
			}
			// In multiplayer with chat enabled and the game not finished, each hero icon doubles
			// as an invisible button that opens the chat window.
			if(GameManager.Instance.chatEnabled == 1 && GameManager.mid != 0 && GameManager.mpState != "finished" && GUI.Button(r, string.Empty, "blank"))
			{
				showChat = true;
				chatText = string.Empty;
				chatFocused = false;
			}
			r.x = Screen.width - r.width;
			GUI.DrawTexture(r, heroIcon[1]);
			if(heroEpic[1]!=null)
			{
				GUI.DrawTexture(r, heroEpic[1]);
			}
			if(GameManager.Instance.chatEnabled == 1 && GameManager.mid != 0 && GameManager.mpState != "finished" && GUI.Button(r, string.Empty, "blank"))
			{
				showChat = true;
				chatText = string.Empty;
				chatFocused = false;
			}
			r.x = 0;
			r.y = 50*scale;
			r.width = 55*scale;
			r.height = 20*scale;
			GUI.DrawTexture(r, healthBar);
			// The red overlay shows lost health: at 15 of 20 it is 0.25, so the bar is
			// 45*scale*0.25 wide, right-aligned to x = 50*scale, 3*scale below the bar top. It is
			// not drawn at 1% lost or less.
			float healthPercent = 1.0f - (float)GameModel.GetFirstHero().curHealth/(float)GameModel.GetFirstHero().maxHealth;
			if(healthPercent > 0.01f)
			{
				r.width = 45*scale*healthPercent;
				r.x = 50*scale-r.width;
				r.y += 3*scale;
				r.height = 4*scale;
				GUI.DrawTexture(r, healthBarRed);
			}
			r.x = Screen.width-55*scale;
			r.y = 50*scale;
			r.width = 55*scale;
			r.height = 20*scale;
			GUI.DrawTexture(r, healthBar);
			healthPercent = 1.0f - (float)GameModel.GetSecondHero().curHealth/(float)GameModel.GetSecondHero().maxHealth;
			if(healthPercent > 0.01f)
			{
				r.width = 45*scale*healthPercent;
				r.x = Screen.width-5*scale-r.width;
				r.y += 3*scale;
				r.height = 4*scale;
				GUI.DrawTexture(r, healthBarRed);
			}

			// Phase name for the current state, drawn under the current side's icon. It is drawn
			// in black first, then in white one scale unit up and left, which gives it a shadow.
			string text = string.Empty;
			if(GameModel.CurGameState() == GameState.GameStateType.draw)
			{
				text = "- Draw";
			}
			else if(GameModel.CurGameState() == GameState.GameStateType.sacrifice)
			{
				text = "- Sacrifice";
			}
			else if(GameModel.CurGameState() == GameState.GameStateType.action)
			{
				text = "- Action";
			}
			else if(GameModel.CurGameState() == GameState.GameStateType.target)
			{
				text = "- Target";
			}
			else if(GameModel.CurGameState() == GameState.GameStateType.discard)
			{
				text = "- Finished";
			}
			if(text != string.Empty)
			{
				r.width = 55*scale;
				r.height = 16*scale;
				r.y = 67*scale;
				if(GameModel.CurSide() == 0)
				{
					r.x = 0;
				}
				else
				{
					r.x = Screen.width - r.width;
				}
				GUI.contentColor = Color.black;
				GUI.Label(r, text, "labelSmall");
				r.x -= 1*scale;
				r.y -= 1*scale;
				GUI.contentColor = Color.white;
				GUI.Label(r, text, "labelSmall");
			}
			// On the player's turn, shows available mana over the resource count, e.g. "3/5",
			// shifted 2 pixels right at scale 1.
			if(GameModel.CurSide() == 0)
			{
				string text2 = string.Empty+GameModel.availableMana+"/"+GameModel.ResourcesCount();
				r.y = 57*scale;
				r.x = 28*scale;
				r.width = 27*scale;
				r.height = 16*scale;
				if(scale == 1)
				{
					r.x += 2;
				}
				GUI.contentColor = Color.black;
				GUI.Label(r, text2, "labelSmall");
				GUI.contentColor = Color.white;
				r.x -= 1*scale;
				r.y -= 1*scale;
				GUI.Label(r, text2, "labelSmall");

			}
		}
		if(GameManager.mid != 0 && !GameManager.mpIsObserving)
		{
			if(GameManager.endingGame)
			{
				GameManager.GUILayoutBottomCenter();
				GUILayout.Label("Waiting for opponent...");
				GameManager.GUILayoutBottomCenterEnd();
			}
			// Seconds since the last multiplayer ping, read before the timer is drawn and used by
			// the connection warning below.
			double timeSincePing = (System.DateTime.Now - GameManager.lastMpPing).TotalSeconds;
			if(GameModel.CurSide() == 0 && GameModel.CurGameState() != GameState.GameStateType.setup && GameModel.CurGameState() != GameState.GameStateType.dealing && GameModel.CurGameState() != GameState.GameStateType.waiting && GameModel.CurGameState() != GameState.GameStateType.draw  && GameModel.CurGameState() != GameState.GameStateType.discard && !GameManager.endingGame)
			{
				// Formats the turn time as m:ss: 75 gives "1:15" and 7 gives "0:07". Under 10
				// seconds it is drawn in red.
				int tickCount = GameManager.mpTurnTime - (int)GameManager.mpTimeSinceMove;
				if(tickCount <= 0)
				{
					tickCount = 0;
				}
				string timerText = string.Empty;
				int remain = tickCount;
				if(remain >= 60)
				{
					timerText = string.Empty + (remain/60)+":";
					remain -= (remain/60)*60;
				}
				else
				{
					timerText = "0:";
				}
				if(remain >= 10)
				{
					timerText += remain;
				}
				else
				{
					timerText += "0"+remain;
				}
				Rect newRect = new Rect(0, (float)(Screen.height-20*scale), Screen.width, (float)20*scale);
				GUILayout.BeginArea(newRect);
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if(tickCount >= 10)
				{
					GUILayout.Label(timerText);
				}
				else
				{
					GUI.color = Color.red;
					GUILayout.Label(timerText);
					GUI.color = Color.white;
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.EndArea();
			}

			// After 180 s without a ping, shows the no-signal icon and a countdown to 240 s: at
			// 200 s it reads "Quit 40". When it reaches zero, Defeat is loaded once, guarded by
			// exiting.
			if(timeSincePing > 180 && GameManager.mpState != "finished")
			{
				int remain = (240-(int)timeSincePing);
				if(noWirelessImg == null)
				{
					noWirelessImg = (Texture2D)Resources.Load("GUI/nowireless");
				}
				r.x = (Screen.width-64*scale)/2;
				r.y = (Screen.height-64*scale)/2;
				r.y += 20*scale;
				r.width = 64*scale;
				r.height = 64*scale;
				GUI.DrawTexture(r, noWirelessImg);
				r.width = 160*scale;
				r.height = 46*scale;
				r.y += 75*scale;
				r.x = (Screen.width-r.width)/2;
				if(remain <= 0)
				{
					if(!exiting)
					{
						exiting = true;
						GameManager.LoadScene("Defeat");
					}
				}
				else if(GUI.Button(r, "Quit "+remain))
				{
				}
			}
		}

		if(showChat)
		{
			// Joins the chat lines with newlines and no trailing newline.
			string buff = string.Empty;
			for(int i = 0; i < GameManager.mpChatText.Count; i++)
			{
				if(i == 0)
				{
					buff += GameManager.mpChatText[0];
				}
				else if(i != 0)
				{
					buff += "\n"+GameManager.mpChatText[i];
				}
			}
			r.x = (Screen.width-400*scale)/2;
			r.y = (Screen.height-320*scale)/2;
			r.width = 400*scale;
			r.height = 320*scale;
			GUI.Box(r, string.Empty);
			GUILayout.BeginArea(r);
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.Space(10*scale);
			GUILayout.BeginHorizontal();
			GUILayout.Space(20*scale);
			GUILayout.Label("Chat History");
			GUILayout.EndHorizontal();
			GUILayout.Space(5*scale);
			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(370*scale));
			GUILayout.BeginHorizontal();
			GUILayout.Space(20*scale);
			GUILayout.Label(buff);
			GUILayout.EndHorizontal();
			GUILayout.EndScrollView();
			if(oldChatHistory != buff)
			{
				scrollPosition = new Vector2(350*scale,230*scale);
				oldChatHistory = buff;
			}
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Send Chat Message\n(or \"OFFER DRAW\" to offer a draw)");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.Space(15*scale);

			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUI.SetNextControlName ("TextField");
			// Input is limited to 100 characters. Focus is requested only once per opening, so the
			// field does not grab focus back on every GUI pass.
			chatText = GUILayout.TextField(chatText, 100, GUILayout.Width(300*scale));
			if(!chatFocused)
			{
				GUI.FocusControl("TextField");
				chatFocused = true;
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.Space(20*scale);
			GameManager.GetNewGUISkin();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			TextAnchor oldAnchor = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			if(GUILayout.Button("CANCEL"))
			{
				GameManager.PressedGUIButton();
				showChat = false;
				chatText = string.Empty;
			}
			GUILayout.Space(20*scale);
			if(GUILayout.Button("SEND"))
			{
				GameManager.PressedGUIButton();
				if(chatText != string.Empty)
				{
					GameManager.SFSChat(chatText);
				}
				showChat = false;
				chatText = string.Empty;
			}
			GUI.skin.button.alignment = oldAnchor;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GameManager.GetGUISkin();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}

		Event e = Event.current;
		// In multiplayer, Enter opens the chat when it is closed. When it is open, Enter sends any
		// typed text and closes it.
		if(GameManager.Instance.chatEnabled == 1 && GameManager.mid != 0 && GameManager.mpState != "finished" && e.type == EventType.KeyDown)
		{
			if(e.keyCode == KeyCode.KeypadEnter || e.keyCode == KeyCode.Return)
			{
				if(!showChat)
				{
					showChat = true;
					chatText = string.Empty;
					chatFocused = false;
				}
				else
				{
					if(chatText != string.Empty)
					{
						GameManager.SFSChat(chatText);
					}
					showChat = false;
					chatText = string.Empty;
				}
			}
		}

		// On the enemy's turn only a multiplayer controller draws GUI, and nothing below runs.
		if(GameModel.CurSide() != 0)
		{
			if(GameManager.mid != 0)
			{
				controllers[GameModel.CurSide()].OnGUI();
			}

			return;
		}
		
		if(blockedInput)
		{
			return;
		}
		controllers[GameModel.CurSide()].OnGUI();

		// While waiting, a box shows the tournament join countdown if a "TourObject" exists,
		// otherwise the connection step. CANCEL, which leaves the lobby game, appears only outside
		// tournaments (tid 0).
		if(GameModel.CurGameState() == GameState.GameStateType.waiting && !exiting)
		{
			r.x = (Screen.width-400*scale)/2;
			r.y = (Screen.height-400*scale)/2;
			r.width = 400*scale;
			r.height = 400*scale;
			GUILayout.BeginArea(r);
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			TextAnchor oldAnchor = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GameObject tourObj = GameObject.Find("TourObject");
			if(tourObj != null)
			{
				GUILayout.Box("Waiting for oppoenent. Time left " + (int)tourObj.GetComponent<Tournament>().timeForOpponentToJoin + "s...");
			}
			else if(GameManager.SFSState == GameManager.SFSStateEnum.connecting)
			{
				GUILayout.Box("Connecting to game server...");
			}
			else if(GameManager.SFSState == GameManager.SFSStateEnum.loggingIn)
			{
				GUILayout.Box("Logging in to game server...");
			}
			else if(GameManager.SFSState == GameManager.SFSStateEnum.joining)
			{
				GUILayout.Box("Joining game room...");
			}
			else if(GameManager.SFSState == GameManager.SFSStateEnum.connected)
			{
				GUILayout.Box("Waiting for players...");
			}
			else if(GameManager.SFSState == GameManager.SFSStateEnum.zero)
			{
				GUILayout.Box("Disconnecting from server...");
			}
			GUI.skin.box.alignment = oldAnchor;
			GUILayout.Space(-25);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			oldAnchor = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			if(GameManager.tid == 0 && GUILayout.Button("CANCEL"))
			{
				GameManager.LobbyLeaveGame();
			}
			GUI.skin.button.alignment = oldAnchor;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}

		// The test menu is offered only in the editor; once isTesting is set it is drawn with the
		// default skin, which is restored afterward.
		if(!isTesting && Application.isEditor)
		{
			GUISkin oldSkin = GUI.skin;
			GUI.skin = null;
			GUILayout.BeginVertical();
			if(GUILayout.Button("Test Mode"))
			{
				isTesting = true;
			}
			GUILayout.EndVertical();
			GUI.skin = oldSkin;
		}
		else if(isTesting)
		{
			GUISkin oldSkin = GUI.skin;
			GUI.skin = null;
			if(testingClass == -1)
			{
				GUILayout.BeginVertical();
				if(GUILayout.Button("Call of the Crystals"))
				{
					testingClass = 0;
					testingSet = CardSet.Crystals;
				}
				if(GUILayout.Button("Dark Prophecies"))
				{
					testingClass = 0;
					testingSet = CardSet.Prophecies;
				}
				if(GUILayout.Button("Shattered Fates"))
				{
					testingClass = 0;
					testingSet = CardSet.Fates;
				}
				GUILayout.EndVertical();
			}
			else if(testingClass == 0) // Call of the Crystals
			{
				GUILayout.BeginVertical();
				if(GUILayout.Button("Human Allies"))
				{
					testingClass = 11;
				}
				if(GUILayout.Button("Shadow Allies"))
				{
					testingClass = 12;
				}
				if(GUILayout.Button("Warrior"))
				{
					testingClass = 1;
				}
				if(GUILayout.Button("Mage"))
				{
					testingClass = 2;
				}
				if(GUILayout.Button("Hunter"))
				{
					testingClass = 3;
				}
				if(GUILayout.Button("Priest"))
				{
					testingClass = 4;
				}
				if(GUILayout.Button("Rogue"))
				{
					testingClass = 5;
				}
				if(GUILayout.Button("Valnotec"))
				{
					testingClass = 6;
				}
				if(GUILayout.Button("Elemental"))
				{
					testingClass = 7;
				}
				if(GUILayout.Button("Human Abilities"))
				{
					testingClass = 13;
				}
				if(GUILayout.Button("Shadow Abilities"))
				{
					testingClass = 14;
				}
				if(GUILayout.Button("Neutral Abilities"))
				{
					testingClass = 15;
				}
				if(GUILayout.Button("Armor"))
				{
					testingClass = 9;
				}
				if(GUILayout.Button("Weapons"))
				{
					testingClass = 10;
				}
				// Adds ten ShadowEraCard(1, 0) resources, sets the hero's shadow energy to 10 and
				// activates the action state.
				if(GUILayout.Button("Give Resources"))
				{
					GameModel.AddResource(new ShadowEraCard(1, 0));
					GameModel.AddResource(new ShadowEraCard(1, 0));
					GameModel.AddResource(new ShadowEraCard(1, 0));
					GameModel.AddResource(new ShadowEraCard(1, 0));
					GameModel.AddResource(new ShadowEraCard(1, 0));
					GameModel.AddResource(new ShadowEraCard(1, 0));
					GameModel.AddResource(new ShadowEraCard(1, 0));
					GameModel.AddResource(new ShadowEraCard(1, 0));
					GameModel.AddResource(new ShadowEraCard(1, 0));
					GameModel.AddResource(new ShadowEraCard(1, 0));
					GameModel.GetHero().SetShadowEnergy(10);
					GameModel.GameStateActivate(GameState.GameStateType.action);
				}
				// Same as above for the AI: ten ShadowEraCard(1, 1) resources and 10 shadow energy
				// on the enemy hero.
				if(GUILayout.Button("Give AI Resources"))
				{
					GameModel.AddResource(new ShadowEraCard(1, 1));
					GameModel.AddResource(new ShadowEraCard(1, 1));
					GameModel.AddResource(new ShadowEraCard(1, 1));
					GameModel.AddResource(new ShadowEraCard(1, 1));
					GameModel.AddResource(new ShadowEraCard(1, 1));
					GameModel.AddResource(new ShadowEraCard(1, 1));
					GameModel.AddResource(new ShadowEraCard(1, 1));
					GameModel.AddResource(new ShadowEraCard(1, 1));
					GameModel.AddResource(new ShadowEraCard(1, 1));
					GameModel.AddResource(new ShadowEraCard(1, 1));
					GameModel.GetEnemyHero().SetShadowEnergy(10);
					GameModel.GameStateActivate(GameState.GameStateType.action);
				}
				if(GUILayout.Button("Draw A Card"))
				{
					GameModel.Draw(0);
				}
				if(GUILayout.Button("<< Back"))
				{
					testingClass = -1;
				}
				GUILayout.EndVertical();
			}
			else if(testingClass == 1)
			{
				// Each category lists a fixed card-number range for the chosen set, one
				// DrawTestingButton row per number. "<< Back" returns to the category list.
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 61; i <= 70; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10031; i <= 10040; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20061; i <= 20070; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 2)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 71; i <= 80; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10041; i <= 10050; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20071; i <= 20080; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 3)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 81; i <= 90; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10051; i <= 10060; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20081; i <= 20090; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 4)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 91; i <= 100; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10061; i <= 10070; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20091; i <= 20100; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 5)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 101; i <= 110; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10071; i <= 10080; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20101; i <= 20110; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 6)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 111; i <= 120; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10081; i <= 10090; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20111; i <= 20120; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 7)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 121; i <= 130; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10091; i <= 10100; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20121; i <= 20130; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 8)
			{
				GUILayout.BeginVertical();
				if(GUILayout.Button("<< Back"))
				{
					testingClass = 0;
				}
				GUILayout.EndVertical();
			}
			else if(testingClass == 9)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 161; i <= 180; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10131; i <= 10140; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20161; i <= 20180; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 10)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 181; i <= 200; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10141; i <= 10150; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20181; i <= 20200; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 11)
			{
				// These two categories ignore testingSet and show three columns of card numbers
				// side by side.
				GUILayout.BeginVertical();
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				for(int i = 21; i <= 40; i++)
				{
					DrawTestingButton(i);
				}
				GUILayout.EndVertical();
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				for(int i = 10001; i <= 10015; i++)
				{
					DrawTestingButton(i);
				}
				DrawTestingButton(10151);
				GUILayout.EndVertical();
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				for(int i = 20011; i <= 20035; i++)
				{
					DrawTestingButton(i);
				}
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				
				if(GUILayout.Button("<< Back"))
				{
					testingClass = 0;
				}
				GUILayout.EndVertical();
			}
			else if(testingClass == 12)
			{
				GUILayout.BeginVertical();
				GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();
				for(int i = 41; i <= 60; i++)
				{
					DrawTestingButton(i);
				}
				GUILayout.EndVertical();
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				for(int i = 10016; i <= 10030; i++)
				{
					DrawTestingButton(i);
				}
				DrawTestingButton(10152);
				GUILayout.EndVertical();
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				for(int i = 20036; i <= 20060; i++)
				{
					DrawTestingButton(i);
				}
				GUILayout.EndVertical();
				GUILayout.EndHorizontal();
				if(GUILayout.Button("<< Back"))
				{
					testingClass = 0;
				}
				GUILayout.EndVertical();
			}
			else if(testingClass == 13)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 131; i <= 140; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10101; i <= 10110; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20131; i <= 20140; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 14)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 141; i <= 150; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10111; i <= 10120; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20141; i <= 20150; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}
			else if(testingClass == 15)
			{
				if(testingSet == CardSet.Crystals)
				{
					GUILayout.BeginVertical();
					for(int i = 151; i <= 160; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Prophecies)
				{
					GUILayout.BeginVertical();
					for(int i = 10121; i <= 10130; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
				else if(testingSet == CardSet.Fates)
				{
					GUILayout.BeginVertical();
					for(int i = 20151; i <= 20160; i++)
					{
						DrawTestingButton(i);
					}
					if(GUILayout.Button("<< Back"))
					{
						testingClass = 0;
					}
					GUILayout.EndVertical();
				}
			}

			GUI.skin = oldSkin;
		}
	}
	
	void SetTesting(int cardNo)
	{
		SetTesting(cardNo, CardSet.Crystals);
	}
	
	/// <summary>
	/// Rewrites every card in the player's deck as the chosen card, draws one if the hand holds
	/// fewer than 7, and activates the action state.
	/// </summary>
	void SetTesting(int cardNo, CardSet setName)
	{
		for(int i = 0; i < GameModel.DeckCount(); i++)
		{
			GameModel.GetDeck(i).cardFlag = CardFlag.Normal;
			GameModel.GetDeck(i).SetCard(cardNo, setName, CardFlag.Normal, 0);
		}
		if(GameModel.HandCount() < 7)
		{
			GameModel.Draw(0);
		}
		GameModel.GameStateActivate(GameState.GameStateType.action);
	}

	void SetTestingAI(int cardNo)
	{
		SetTestingAI(cardNo, CardSet.Crystals);
	}
	
	/// <summary>
	/// Rewrites every card in the enemy's hand and deck as the chosen card, then activates the
	/// action state.
	/// </summary>
	void SetTestingAI(int cardNo, CardSet setName)
	{
		for(int i = 0; i < GameModel.EnemyHandCount(); i++)
		{
			GameModel.GetEnemyHand(i).SetCard(cardNo, setName, CardFlag.Normal, 1);
		}
		for(int i = 0; i < GameModel.EnemyDeckCount(); i++)
		{
			GameModel.GetEnemyDeck(i).SetCard(cardNo, setName, CardFlag.Normal, 1);
		}
		GameModel.GameStateActivate(GameState.GameStateType.action);
	}
	
	/// <summary>
	/// Starts a single-target attack: stores the attacker in gameData, clears the enlarged card and
	/// re-lays out the current side. It then enters target state, computes the attack targets and
	/// highlights the attacker in red.
	/// </summary>
	public void StartAttack(ShadowEraCard card)
	{
		int curSide = GameModel.CurSide();

		GameModel.gameData.attacker = card;
		clickedCard = null;

		GameModel.gameData.targetsNeeded = 1;
		GameModel.gameData.targetsPicked = 0;
		GameModel.gameData.isAttacking = true;
		GameModel.gameData.isAbility = false;
		GameModel.gameData.isMultipleTargets = false;
		UpdateHand(curSide, 0, false);
		GameModel.GameStateActivate(GameState.GameStateType.target);
		GameModel.GetAttackTargets(card, true);
		card.HighlightCard(true);
		card.SetHighlightColor("red");
	}
	
	public void BlockInput(bool block)
	{
		blockedInput = block;
	}

	/// <summary>
	/// Never shortens a longer running block: with 0.8 s left, a 0.5 s request is ignored, while a
	/// 1.0 s request resets the countdown to 1.0 s.
	/// </summary>
	public void BlockInput(float timeToBlock)
	{
		if(blockedInput && blockedInputCountdown >= timeToBlock)
		{
			return;
		}
		blockedInput = true;
		blockedInputCountdown = timeToBlock;
	}

	public void DoEffect(string sfxName, ShadowEraCard target, float time)
	{
		DoEffect(sfxName, target, time, null, false);
	}

	/// <summary>
	/// While simulating, nothing is shown: the board is re-laid out, the callback runs at once and
	/// the action state is activated. Otherwise input is blocked for time + 0.5 s, matching the
	/// coroutine's half-second lead-in plus the effect time.
	/// </summary>
	public void DoEffect(string sfxName, ShadowEraCard target, float time, CallbackFunction callback, bool isRotated)
	{
		if(GameModel.isSimulating)
		{
			UpdateHand();
			if(callback!=null)
				callback();
			
			GameModel.GameStateActivate(GameState.GameStateType.action);
			return;
		}
		UpdateHand(true);
		BlockInput(time + 0.5f);
		StartCoroutine(_DoEffect(sfxName, target, time, callback, isRotated));
	}

	/// <summary>
	/// After a 0.5 s lead-in, spawns the effect from Resources. Without a target it is spawned with
	/// its prefab defaults. With a target it is parented to the target 0.05 units higher at unit
	/// scale, and isRotated turns it 180 degrees. It is destroyed after time + 1 s. Time.timeScale
	/// follows gameSpeed during the effect and returns to 1 before the callback.
	/// </summary>
	private IEnumerator _DoEffect(string sfxName, ShadowEraCard target, float time, CallbackFunction callback, bool isRotated)
	{
		yield return new WaitForSeconds(0.5f);
		GameObject obj = null;
		if(GameManager.Instance.gameSpeed != 1)
		{
			Time.timeScale = GameManager.Instance.gameSpeed;
		}
		if(target != null)
		{
			if(target.gameObject != null)
			{
				Vector3 pos = target.gameObject.transform.position;
				pos.y += 0.05f;
				obj = (GameObject)Instantiate(Resources.Load(sfxName), pos, target.gameObject.transform.rotation);
				obj.transform.parent = target.gameObject.transform;
				obj.transform.localScale = Vector3.one;
			}
		}
		else
		{
			obj = (GameObject)Instantiate(Resources.Load(sfxName));
		}
		if(isRotated && obj != null)
		{
			Debug.Log("DoEffect: rotating...");
			obj.transform.Rotate(Vector3.up, 180);
		}
		if(obj != null)
		{
			Destroy(obj, time+1);
		}
		yield return new WaitForSeconds(time);
		if(GameManager.Instance.gameSpeed != 1)
		{
			Time.timeScale = 1;
		}
		if(callback != null)
		{
			callback();
		}
	}

	/// <summary>
	/// Blocks input until the help is confirmed through OnHelpOK; nothing is shown while
	/// simulating.
	/// </summary>
	public void ShowHelp(HeaderMenu.HelpID helpID)
	{
		if(GameModel.isSimulating)
		{
			return;
		}
		blockedInput = true;
		showingHelp = true;
		HeaderMenu.ShowHelp(helpID, OnHelpOK);
	}

	public void OnHelpOK()
	{
		blockedInput = false;
		showingHelp = false;
	}

	/// <summary>
	/// Moves the enlarged hand card to the next one, wrapping at the end. In a 4-card hand, index 1
	/// goes to 2, and index 3 gives 4, which wraps to 0.
	/// </summary>
	public void OnSwipeLeft(float y)
	{
		if(!blockedInput && GameModel.CurSide() == 0 &&
		   clickedCard != null && GameModel.HandContains(clickedCard) && GameModel.HandCount() > 1)
		{
			int index = 1;
			for(int i = 0; i < GameModel.HandCount(); i++)
			{
				if(clickedCard == GameModel.GetHand(i))
				{
					break;
				}
				index++;
			}
			if(index == GameModel.HandCount())
			{
				index = 0;
			}
			ShowCard(GameModel.GetHand(index));
		}
	}

	/// <summary>
	/// Moves to the previous hand card, wrapping at the start. In a 4-card hand, index 2 goes to 1,
	/// and index 0 gives -1, which wraps to 3.
	/// </summary>
	public void OnSwipeRight(float y)
	{
		if(!blockedInput && GameModel.CurSide() == 0 &&
		   clickedCard != null && GameModel.HandContains(clickedCard) && GameModel.HandCount() > 1)
		{
			int index = GameModel.HandCount()-2;
			for(int i = GameModel.HandCount()-1; i >= 0; i--)
			{
				if(clickedCard == GameModel.GetHand(i))
				{
					break;
				}
				index--;
			}

			if(index == -1)
			{
				index = GameModel.HandCount()-1;
			}
			ShowCard(GameModel.GetHand(index));
		}
	}

	/// <summary>
	/// Splits the combined number through GetCardInfo and builds a temporary card only to read its
	/// name. The row's first button puts the card into the player's deck and hand, and "AI" puts it
	/// into the enemy's hand and deck.
	/// </summary>
	private void DrawTestingButton(int cardAndSet)
	{
		CardNumberInfo cni = ShadowEraCard.GetCardInfo(cardAndSet);
		ShadowEraCard temp = new ShadowEraCard(cni.cardNumber, cni.cardSet, 0);
		GUILayout.BeginHorizontal();
		string label = string.Empty+cni.cardNumber+" "+temp.GetCardName();
		if(label == string.Empty)
		{
			label = string.Empty+cardAndSet;
		}
		if(GUILayout.Button(label))
		{
			SetTesting(cni.cardNumber, cni.cardSet);
		}
		if(GUILayout.Button("AI"))
		{
			SetTestingAI(cni.cardNumber, cni.cardSet);
		}
		GUILayout.EndHorizontal();
	}
}
