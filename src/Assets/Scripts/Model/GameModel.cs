/*
 * Holds the whole state of a two-sided card match behind one static instance: each side's
 * PlayerModel zones (hand, deck, allies, items, resources, graveyard, removed), the side whose
 * turn it is, mana, the turn count and a GameData of per-turn flags and combat or targeting
 * context. Nearly every static helper reads "mine" and "enemy" relative to curSide, so callers
 * that need a particular side save CurSide(), call SetCurSide, and restore it afterwards. Game
 * events and rule questions reach every hero, ally, item and attachment on both sides through
 * CallbackOn and CallbackCheck. CreateCopy pushes the live model onto oldModels and installs a
 * simulation copy; CleanupTesting pops it back. Combat runs Attack, then _Attack_Setup, then both
 * strike parts in an order chosen by Defender and Ambush, then _Attack_Cleanup, either at once or
 * as coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameModel {
	/// <summary>
	/// Backing store for the static model property. Every static method below goes through it, so
	/// replacing it, as CreateCopy and CleanupTesting do, points the whole API at a different game
	/// state without any caller changing.
	/// </summary>
	private static GameModel _model;
	private GameData _gameData;
	/// <summary>
	/// Used as an index into players. The opposing side is computed as 1 - curSide throughout, so
	/// only 0 and 1 are meaningful values here.
	/// </summary>
	private int curSide = 0;	// 0 - controlling player, 1 - non-controlling player
	public int lastTurnCounterWhenStandardDrawHappened = 0;
	private bool _isSimulating = false;		// are we simulating a game (AI)?
	private Gameplay _game;
	/// <summary>
	/// Always holds two PlayerModels, one per side, added by whichever constructor runs; index 0
	/// and index 1 are the two seats, independent of whose turn it is.
	/// </summary>
	private List<PlayerModel> players = new List<PlayerModel>();
	private GameState gameState;

	private int _turnCounter = 0;
	/// <summary>
	/// Cards that left the hand but are not in hand, items, allies or graveyard, as judged by
	/// IsCardOrphaned. They are kept here so Update keeps ticking them, and AddAlly, AddItem,
	/// AddResource, AddHand and AddGraveyard take them back out when they land somewhere.
	/// </summary>
	private List<ShadowEraCard> orphanedCards = new List<ShadowEraCard>();

	/// <summary>
	/// Parallel lists filled by QueueAttack: the attacker at index i belongs with the target at the
	/// same index, so both lists must grow and shrink together.
	/// </summary>
	public List<ShadowEraCard> queuedAttackers = new List<ShadowEraCard>();
	public List<ShadowEraCard> queuedTargets = new List<ShadowEraCard>();
	/// <summary>
	/// Holds the available-mana value through _availableMana; Update ticks it every frame, and the
	/// copy constructor switches it off on simulation copies.
	/// </summary>
	private EncryptedData data = new EncryptedData();

	/// <summary>
	/// Builds a fresh live model with two empty sides. The first instance created registers itself
	/// as the singleton if none exists, and GameController's pending click fields are cleared so no
	/// click from an earlier match carries over.
	/// </summary>
	public GameModel() {
		if (_model == null)
			_model = this;
		_gameData = new GameData();
		gameState = new GameState();
		for (int i=0; i<2; i++)
			players.Add(new PlayerModel());
		
		GameController.queuedClickedCard = null;
		GameController.prevClickedCard = null;
	}

	/// <summary>
	/// Builds a simulation copy from another model using the copy constructors of PlayerModel,
	/// GameState and GameData, plus the side and mana value. It does not register itself as the
	/// singleton; CreateCopy does that by assigning model.
	/// </summary>
	public GameModel(GameModel copy) {
		data.enabled = false;
		for (int i=0; i<2; i++)
			players.Add(new PlayerModel(copy.players[i]));
		curSide = copy.curSide;
		// With no Gameplay attached, every branch guarded by game != null is skipped while this
		// copy is live: no hand redraws, no highlight drawing, and Attack resolves combat
		// instantly instead of starting the animation coroutine.
		_game = null;
		_availableMana = copy._availableMana;
		gameState = new GameState(copy.gameState);
		_gameData = new GameData(copy._gameData);
		// Marks the copy so stats recording, move recording and on-screen presentation are skipped
		// while it is the active model.
		_isSimulating = true;
	}
	
	/// <summary>
	/// Stack of displaced models. CreateCopy pushes the live one before swapping in a copy and
	/// CleanupTesting pops the newest, so nested copies unwind in reverse order.
	/// </summary>
	public static List<GameModel> oldModels = new List<GameModel>();
	/// <summary>
	/// Lazily creates a model on first access; the parameterless constructor also assigns _model,
	/// so the first access ends with exactly that instance as the singleton.
	/// </summary>
	public static GameModel model {
		get {
			if (_model == null)
				_model = new GameModel();

			return (_model);
		}
		set { _model = value; }
	}
	/// <summary>
	/// These static accessors forward to whichever instance model currently points at, so after
	/// CreateCopy they read and write the copy's data, not the live game's.
	/// </summary>
	public static GameData gameData {
		get { return (model._gameData); }
		set { model._gameData = value; }
	}
	public static bool isSimulating {
		get { return (model._isSimulating); }
		set { model._isSimulating = value; }
	}
	public static Gameplay game {
		get { return (model._game); }
		set { model._game = value; }
	}
	public static GameState.GameStateType CurGameState() { return(model.gameState.CurGameState()); }
	public static void LockGameState(bool isLocked) { model.gameState.LockGameState(isLocked); }
	public static void SetGameState(GameState.GameStateType newState) { model.gameState.SetGameState(newState); }

	/// <summary>
	/// Mana is not kept in a plain field but stored inside the EncryptedData instance under a fixed
	/// integer key, read and written on every access.
	/// </summary>
	private int _availableMana {
		get { return(data.GetInt(8372)); }
		set { data.SetInt(8372, value); }
	}
	/// <summary>
	/// Public view of the current model's mana. UpdateAvailableMana overwrites it with a fresh
	/// count of ready resources, so a value set here lasts only until the next recount.
	/// </summary>
	public static int availableMana { 
		get { return(model._availableMana); } 
		set { model._availableMana = value; } 
	}
	public static int turnCounter { 
		get { return(model._turnCounter); } 
		set { model._turnCounter = value; } 
	}
	/// <summary>
	/// Order matters: the copy is built from the current model before model is reassigned, and
	/// GetActionReadyCards then runs against the copy, refilling its highlight list for the current
	/// side.
	/// </summary>
	public static void CreateCopy() {
		GameModel temp = new GameModel(model);
		GameModel oldModel = model;
		
		// The displaced model is pushed before the swap so CleanupTesting can restore it later.
		oldModels.Add(oldModel);		//storing the current GameModel for testing...
		model = temp;
		
		GameController.queuedClickedCard = null;
		GameController.prevClickedCard = null;
		GetActionReadyCards();

		// If more than 100 models are stacked without matching CleanupTesting calls, the error is
		// logged and the game state is forced to discard to stop further nesting; for example the
		// 101st nested copy triggers it.
		if (oldModels.Count > 100) {
			Debug.LogError("****** Too many GameModel copies detected. Aborting...");
			GameStateActivate(GameState.GameStateType.discard);	// preventing infinite loops
		}
	}
	
	/// <summary>
	/// Must follow a matching CreateCopy. It restores the newest displaced model, removes it from
	/// the stack, and rebuilds highlights for the restored state; with an empty stack the index is
	/// -1 and the List indexer throws ArgumentOutOfRangeException.
	/// </summary>
	public static void CleanupTesting()  {
		// retriving the original GameModel variable after the test
		model = oldModels[oldModels.Count-1];				
		oldModels.RemoveAt(oldModels.Count-1);

		// Highlights are recomputed because the copy's work may have changed the shared
		// GameController click fields and the restored model's highlight list is stale.
		HighlightCards();
	}
	
	/// <summary>
	/// Every "my" and "enemy" helper in this class resolves through this value, which is why many
	/// methods temporarily change it with SetCurSide and put it back before returning.
	/// </summary>
	public static int CurSide() {
		return(model.curSide);
	}
	
	public static void SetCurSide(int side)  {
		model.curSide = side;
	}
	
	/// <summary>
	/// Applies to the side whose turn it currently is, not to a side passed in; callers set the
	/// side first.
	/// </summary>
	public static void SetCardBack(int backNo) {
		model.players[model.curSide].cardBack = backNo;
	}
	
	public static int CardBack(int side) {
		return(model.players[side].cardBack);
	}
	
	/// <summary>
	/// Stores the hero on the card's own ownerSide, regardless of whose turn it is.
	/// </summary>
	public static void SetHero(ShadowEraCard card) {
		model.players[card.ownerSide].hero = card;
	}

	public static ShadowEraCard GetHero()
	{
		return model.players[model.curSide].hero;
	}

	public static ShadowEraCard GetEnemyHero()
	{
		return model.players[1 - model.curSide].hero;
	}

    public static ShadowEraCard GetHero(int side)
    {
        return model.players[side].hero;
    }

    public static ShadowEraCard GetFirstHero() {
		return(GetHero(0));
	}
	
	public static ShadowEraCard GetSecondHero() {
		return(GetHero(1));
	}
	
	/// <summary>
	/// Looks up the hero of whatever side owns the given card; combat uses it with a weapon to find
	/// the weapon holder's hero when applying poison.
	/// </summary>
	public static ShadowEraCard GetHero(ShadowEraCard card) {
		return(GetHero(card.ownerSide));
	}

	/// <summary>
	/// Set by Cast when a non-ability card with a game object starts targeting, and cleared by
	/// SetTarget once all targets are chosen; null otherwise.
	/// </summary>
	public static ShadowEraCard GetCastedCard()
	{
		return (gameData.CastedCard);
	}

	// summon given ally without playing onSummoned event
	public static void AddAllyWithoutSummoning(ShadowEraCard card) {
		// This one card is sent to its own OnUseAbility instead of entering play; every other card
		// goes through AddAlly with wasSummoned false.
		if ((card.cardNumber == 187) && (card.cardSet == CardSet.Core)) {	// grand pixie - final line
			card.OnUseAbility();
		}
		else 
			AddAlly(card, false);
	}

	public static void AddAlly(ShadowEraCard card) {
		AddAlly(card, true);
	}
	
	/// <summary>
	/// Puts an ally on the board and broadcasts OnSummoned. A real summon updates the per-turn
	/// summon counters first. The card leaves its owner's hand, joins its owner's allies exhausted,
	/// then OnSummoned is sent to the card itself, and after that to the current side's hero, hero
	/// attachments, allies, ally attachments and items, then to the same groups on the opposing
	/// side. The status refresh at the end recomputes attack and health once every summon effect
	/// has run.
	/// </summary>
	public static void AddAlly(ShadowEraCard card, bool wasSummoned) {
		bool dontTrigger = false;
		
		// HandContains must be read before RemoveHand below takes the card out, otherwise it would
		// always be false; a card that was neither summoned nor in hand is the case that sets
		// summonedAlready later.
		if (!wasSummoned && !HandContains(card))	// never summoned - opponent yawn
			dontTrigger = true;
		if (wasSummoned) {
			gameData.alliesSummonedThisTurn++;
			gameData.lastAllySummonedThisTurn = card;
			if (card.cardSubType == CardSubTypeEnum.Undead)
				gameData.undeadAllyWasSummonedThisTurn = true;
		}
		RemoveHand(card);
		model.players[card.ownerSide].allies.Add(card);

		// Every ally entering the board this way starts exhausted, so it cannot act until
		// something readies it (EndTurn readies the ending side's allies).
		card.SetExhausted(true);
		// Cleared before the OnSummoned broadcast so a trap that fires during these callbacks can
		// be detected afterwards through this flag.
		gameData.trapTriggered = false;

		// The new card hears its own summon first; the ally loops below skip it by reference so it
		// is not told twice, though its attachments are still notified there.
		card.OnSummoned(card);
		int s = CurSide();
		if (model.players[s].hero != null) {
			model.players[s].hero.OnSummoned(card);
			for (int t=0; t<model.players[s].hero.attachedCards.Count; t++)
				model.players[s].hero.attachedCards[t].OnSummoned(card);
		}
		// The loop reads the live ally count, so allies added or removed by a callback change how
		// far the loop runs.
		for (int i=0; i<model.players[s].allies.Count; i++) {
			ShadowEraCard c1 = model.players[s].allies[i];
			if (card != c1)
				c1.OnSummoned(card);
			for (int t=0; t<c1.attachedCards.Count; t++)
				c1.attachedCards[t].OnSummoned(card);
		}
		for (int i=0; i<model.players[s].items.Count; i++) {		// items
			model.players[s].items[i].OnSummoned(card);
		}
		
		// Same broadcast for the opposing side, always after the current side has reacted.
		s = 1 - CurSide();
		if (model.players[s].hero != null) {
			model.players[s].hero.OnSummoned(card);
			for (int t=0; t<model.players[s].hero.attachedCards.Count; t++)
				model.players[s].hero.attachedCards[t].OnSummoned(card);
		}
		for (int i=0; i<model.players[s].allies.Count; i++) {
			ShadowEraCard c1 = model.players[s].allies[i];
			if (card != c1)
				c1.OnSummoned(card);
			for (int t=0; t<c1.attachedCards.Count; t++)
				c1.attachedCards[t].OnSummoned(card);
		}
		for (int i=0; i<model.players[s].items.Count; i++) {		// items
			model.players[s].items[i].OnSummoned(card);
		}

		// Set only after all callbacks have run, so they still see the flag's earlier value.
		if (dontTrigger)
			card.summonedAlready = true;
		// RemoveHand above found the card in no zone and pushed it onto orphanedCards; now that it
		// is in allies it is taken back out.
		model.orphanedCards.Remove(card);
		RefreshStatus();
	}
	
	/// <summary>
	/// Removes the card from its owner's allies and fires OnAllyLeftTheBoard for that side whether
	/// or not the card was actually there; since AddHand calls this for every card entering a hand,
	/// the event also fires on ordinary draws.
	/// </summary>
	public static void RemoveAlly(ShadowEraCard card) {
		model.players[card.ownerSide].allies.Remove(card);
		
		OnAllyLeftTheBoard(card.ownerSide);
	}

	/// <summary>
	/// Moves an ally to the other side's list and flips ownerSide, redrawing the hand when a
	/// Gameplay exists. With isDyingNow true nothing moves, but statuses are still refreshed.
	/// </summary>
	public static void SwitchSidesAlly(ShadowEraCard card, bool isDyingNow)  {
		if (!isDyingNow) {
			model.players[card.ownerSide].allies.Remove(card);
			card.ownerSide = 1 - card.ownerSide;
			model.players[card.ownerSide].allies.Add(card);

			if (game != null)
				game.UpdateHand(true);
		}
		
		RefreshStatus();
	}
	
	public static int EnemyAlliesCount() {
		return(model.players[1 - model.curSide].allies.Count);
	}
	
	public static ShadowEraCard GetEnemyAlly(int index) {
		return(model.players[1 - model.curSide].allies[index]);
	}
	
	public static int AlliesCount(int side) {
		return(model.players[side].allies.Count);
	}
	
	public static int AlliesCount() {
		return(model.players[model.curSide].allies.Count);
	}
	
	public static ShadowEraCard GetAlly(int side, int index) {
		return(model.players[side].allies[index]);
	}
	
	public static ShadowEraCard GetAlly(int index) {
		return(model.players[model.curSide].allies[index]);
	}
	
	public static bool AlliesContains(ShadowEraCard card) {
		return(model.players[card.ownerSide].allies.Contains(card));
	}

	public static bool EnemyAlliesContains(ShadowEraCard card) {
		return(model.players[1 - card.ownerSide].allies.Contains(card));
	}
	
	/// <summary>
	/// Allies count as in play only while health is above 0 and they sit in either side's ally list
	/// (AlliesContains covers the owner, EnemyAlliesContains the other side). Heroes only need
	/// positive health. Any other card type, such as an item, returns false; both combat parts stop
	/// early on false.
	/// </summary>
	public static bool StillInPlayAndAlive(ShadowEraCard card) {
		if (card.cardType == CardTypeEnum.Ally) {
			if (card.curHealth <= 0)
				return false;
			if ((AlliesContains(card)) || (EnemyAlliesContains(card)))
				return true;
		} else if (card.cardType == CardTypeEnum.Hero) {
			if (card.curHealth <= 0)
				return false;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Only heroes carry weapons: for an ally or null this returns null, so allies fight with bare
	/// attack. It returns the first unexhausted Weapon in the owner's items, skipping exhausted
	/// ones.
	/// </summary>
	public static ShadowEraCard GetWeapon(ShadowEraCard card) {
		if (card == null)
			return null;
		if (card.cardType != CardTypeEnum.Hero)
			return null;
		for (int i = 0; i<model.players[card.ownerSide].items.Count; i++) {
			ShadowEraCard item = model.players[card.ownerSide].items[i];
			if ((item.cardSubType == CardSubTypeEnum.Weapon) && (!item.isExhausted)) {
					return item;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Same rule as GetWeapon for Armor: heroes only, first unexhausted match in the owner's items,
	/// null otherwise.
	/// </summary>
	public static ShadowEraCard GetArmor(ShadowEraCard card) {
		if (card == null)
			return null;
		if (card.cardType != CardTypeEnum.Hero)
			return null;
		for (int i = 0; i<model.players[card.ownerSide].items.Count; i++) {
			ShadowEraCard item = model.players[card.ownerSide].items[i];
			if ((item.cardSubType == CardSubTypeEnum.Armor) && (!item.isExhausted ))
					return item;
		}
		return null;
	}

	public static int RemovedCount() {
		return(model.players[model.curSide].removed.Count);
	}
	
	public static ShadowEraCard GetRemoved(int i)
	{
		return(model.players[model.curSide].removed[i]);
	}
	
	/// <summary>
	/// The removed zone is keyed by originalOwner, so a card that changed sides still ends up in
	/// the removed list of the side it started on.
	/// </summary>
	public static void AddRemoved(ShadowEraCard card)
	{
		model.players[card.originalOwner].removed.Add(card);
	}

	public static bool RemovedContains(ShadowEraCard card) {
		return(model.players[card.originalOwner].removed.Contains(card));
	}

	/// <summary>
	/// Equipping a weapon or armor deals 999 damage to every item of the same subtype the owner
	/// already has, before the new card joins the list. Other items are simply added. The Contains
	/// check keeps a card from being listed twice.
	/// </summary>
	public static void AddItem(ShadowEraCard card) {
		if (card.cardSubType == CardSubTypeEnum.Weapon) {
			for (int i=0; i<GameModel.model.players[card.ownerSide].items.Count; i++) {
				if (model.players[card.ownerSide].items[i].cardSubType == CardSubTypeEnum.Weapon) {
					// destroy the old weapon
					model.players[card.ownerSide].items[i].Damage (999);
				}
			}
		}
		else if (card.cardSubType == CardSubTypeEnum.Armor) {
			for (int i=0; i<GameModel.model.players[card.ownerSide].items.Count; i++) {
				if (model.players[card.ownerSide].items[i].cardSubType == CardSubTypeEnum.Armor) {
					// destroy the old armor
					model.players[card.ownerSide].items[i].Damage (999);
				}
			}
		}
		// regular item
		if (!GameModel.model.players[card.ownerSide].items.Contains(card))
			GameModel.model.players[card.ownerSide].items.Add(card);
		// Clears the entry RemoveHand may have added while the card was between zones.
		model.orphanedCards.Remove(card);
	}
	
	public static void RemoveItem(ShadowEraCard card) {
		model.players[card.ownerSide].items.Remove(card);
	}
	
	public static int EnemyItemsCount() {
		return(model.players[1 - model.curSide].items.Count);
	}
	
	public static ShadowEraCard GetEnemyItem(int index) {
		return(model.players[1 - model.curSide].items[index]);
	}
	
	public static int ItemsCount(int side) {
		return(model.players[side].items.Count);
	}
	
	public static int ItemsCount() {
		return(model.players[model.curSide].items.Count);
	}
	
	public static ShadowEraCard GetItem(int side, int index) {
		return(model.players[side].items[index]);
	}
	
	public static ShadowEraCard GetItem(int index) {
		return(model.players[model.curSide].items[index]);
	}
	
	public static bool ItemsContains(ShadowEraCard card) {
		return(model.players[card.ownerSide].items.Contains(card));
	}
	
	// ********* resources *********
	public static void AddResource(ShadowEraCard card) {
		// Resources are cards placed face down from hand. SetCard with 0 gives the value
		// UpdateAvailableMana counts as usable; SpendResources turns it to -1 and RenewResources
		// turns it back.
		RemoveHand(card);
		model.players[card.ownerSide].resources.Add(card);
		card.SetCard(0, card.ownerSide);	// resource starts off used
		card.HighlightCard(false);
		model.orphanedCards.Remove(card);
	}
	
	public static void RemoveResource(ShadowEraCard card) {
		model.players[card.ownerSide].resources.Remove(card);
	}
	
	public static int ResourcesCount() {
		return(model.players[model.curSide].resources.Count);
	}
	
	public static int EnemyResourcesCount() {
		return(model.players[1 - model.curSide].resources.Count);
	}

	public static int ResourcesCount(int side) {
		return(model.players[side].resources.Count);
	}
	
	public static ShadowEraCard GetResource(int i) {
		return(model.players[model.curSide].resources[i]);
	}
	
	/// <summary>
	/// The last resource in the list; with no resources the index is -1 and the list throws.
	/// GetTopEnemyResource behaves the same for the other side.
	/// </summary>
	public static ShadowEraCard GetTopResource() {
		return(model.players[model.curSide].resources[ResourcesCount() - 1]);
	}
	
	public static ShadowEraCard GetEnemyResource(int i) {
		return(model.players[(1 - model.curSide)].resources[i]);
	}
	
	public static ShadowEraCard GetTopEnemyResource() {
		return(model.players[(1 - model.curSide)].resources[EnemyResourcesCount() - 1]);
	}
	
	public static ShadowEraCard GetResource(int side, int i) {
		return(model.players[side].resources[i]);
	}
	
	/// <summary>
	/// Readies up to amount spent resources of the current side, scanning from the front, then
	/// recounts mana. Example: states [0,-1,-1,-1] with amount 2 become [0,0,0,-1] and mana becomes
	/// 3. Zero returns before the recount; a negative amount never equals the counter, so every
	/// spent resource is readied.
	/// </summary>
	public static void RenewResources(int amount) {
		int res = 0;
		
		if (amount == 0) return;
		for (int i = 0; i<ResourcesCount(); i++) {
			if (GetResource(i).cardNumber == -1) {
				GetResource(i).SetCard(0, CurSide());
				res++;
			}
			if (res == amount) 
				break;
		}
		UpdateAvailableMana ();
	}
	
	/// <summary>
	/// Marks up to amount ready resources of the current side as spent, scanning from the back.
	/// Example: [0,0,0,0] with amount 3 becomes [0,-1,-1,-1]. If fewer are ready, all of them are
	/// spent. Mana is not recounted here; Cast calls UpdateAvailableMana afterwards.
	/// </summary>
	public static void SpendResources(int amount) {
		int res = 0;
		
		if (amount == 0) return;
		for (int i = ResourcesCount()-1; i>-1; i--) {
			if (GetResource(i).cardNumber == 0) {
				GetResource(i).SetCard(-1, CurSide());
				res++;
			}
			if (res == amount) 
				break;
		}
	}

	public static bool ResourcesContains(ShadowEraCard card) {
		return(model.players[model.curSide].resources.Contains(card));
	}
	
	public static bool EnemyResourcesContains(ShadowEraCard card) {
		return(model.players[1 - model.curSide].resources.Contains(card));
	}

	/// <summary>
	/// Reaching 7 only logs; the card is still added. Before calling, ownerSide must already name
	/// the receiving side, because the card is also removed from that side's deck, allies, items
	/// and graveyard, and from the orphan list, then summonedAlready is cleared and OnHandChanged
	/// fires.
	/// </summary>
	public static void AddHand(ShadowEraCard card) {
		if (model.players[card.ownerSide].hand.Count == 7)
			UnityEngine.Debug.LogError("Hand size is already at maximum!!!");
		model.players[card.ownerSide].hand.Add(card);
		// These removals make adding to hand a move from wherever the card was; RemoveAlly here
		// also fires OnAllyLeftTheBoard.
		RemoveDeck(card);
		RemoveAlly(card);
		RemoveItem(card);
		RemoveGraveyard(card);
		model.orphanedCards.Remove(card);
		card.summonedAlready = false;

		OnHandChanged(card.ownerSide);
	}

	/// <summary>
	/// After leaving the hand, a card found in no hand, item, ally or graveyard list goes onto
	/// orphanedCards so Update keeps ticking it. OnHandChanged fires even when the card was not in
	/// the hand.
	/// </summary>
	public static void RemoveHand(ShadowEraCard card) {
		model.players[card.ownerSide].hand.Remove(card);
		if (IsCardOrphaned(card))
			model.orphanedCards.Add(card);

		OnHandChanged(card.ownerSide);
	}
	
	public static int HandCount() {
		return(model.players[model.curSide].hand.Count);
	}
	
	public static int EnemyHandCount() {
		return(model.players[(1 - model.curSide)].hand.Count);
	}

	public static int HandCount(int side) {
		return(model.players[side].hand.Count);
	}
	
	public static int IndexOfCard(ShadowEraCard card, int side) {
		return(model.players[side].hand.IndexOf(card));
	}

	public static bool HandContains(ShadowEraCard card) {
		return(model.players[card.ownerSide].hand.Contains(card));
	}
	
	public static bool EnemyHandContains(ShadowEraCard card) {
		return(model.players[(1 - model.curSide)].hand.Contains(card));
	}

	public static ShadowEraCard GetHand(int i) {
		return(model.players[model.curSide].hand[i]);
	}
	
	public static ShadowEraCard GetEnemyHand(int i) {
		return(model.players[1 - model.curSide].hand[i]);
	}
	
	public static ShadowEraCard GetHand(int side, int i) {
		return(model.players[side].hand[i]);
	}
	
	/// <summary>
	/// Sorts the current side's hand by set, then card number, then current position. Example: set
	/// 1, number 42 at index 3 gives 100000 + 420 + 3 = 100423. The position digit is a tie-breaker
	/// for equal cards and fits a single digit for hands of up to 10.
	/// </summary>
	public static void SortHand() {
		model.players[model.curSide].hand.Sort(delegate (ShadowEraCard o1, ShadowEraCard o2) {
				int a = (int)o1.cardSet * 100000 + o1.cardNumber * 10 + model.players[model.curSide].hand.IndexOf(o1);
				int b = (int)o2.cardSet * 100000 + o2.cardNumber * 10 + model.players[model.curSide].hand.IndexOf(o2);
				return (a - b);
			});
	}
	
	/// <summary>
	/// Seeds Unity's global generator, shuffles the current side, then sets the previous seed back,
	/// so the same seed and starting deck always give the same order.
	/// </summary>
	public static void ShuffleDeck(int seed) {
		int s = UnityEngine.Random.seed;
		
		UnityEngine.Random.seed = seed;
		ShuffleDeck();
		UnityEngine.Random.seed = s;
	}
	
	/// <summary>
	/// Shuffles a given side by switching curSide around the seeded shuffle. A side of 2 or more
	/// only logs in the editor; execution continues with that value.
	/// </summary>
	public static void ShuffleDeck(int side, int seed) {
		if (side >= 2) {
			if (UnityEngine.Application.isEditor)
				UnityEngine.Debug.LogError("ERROR: ShuffleDeck - should be side,seed");
		}
		int s = CurSide();
		
		SetCurSide(side);
		ShuffleDeck(seed);
		SetCurSide(s);
	}
	
	/// <summary>
	/// Builds a new list by repeatedly moving a randomly chosen card out of the deck; Random.Range
	/// with ints excludes the upper bound, so the index is always valid. The deck field is then
	/// replaced by the new list and the old list is left empty.
	/// </summary>
	public static void ShuffleDeck() {
		List<ShadowEraCard> o;
		
		o = new List<ShadowEraCard>();
		while (model.players[model.curSide].deck.Count > 0) {
			int s = UnityEngine.Random.Range(0, model.players[model.curSide].deck.Count);

			o.Add(model.players[model.curSide].deck[s]);
			model.players[model.curSide].deck.RemoveAt(s);
		}
		model.players[model.curSide].deck = o;
	}
	
	/// <summary>
	/// Appends to the end. Draw takes the last card, so the end is the top of the deck, and
	/// DrawFromBottom takes index 0.
	/// </summary>
	public static void AddDeck(ShadowEraCard card) {
		model.players[card.ownerSide].deck.Add(card);
	}
	 
	public static int DeckCount() {
		return(model.players[model.curSide].deck.Count);
	}
	
	public static int EnemyDeckCount() {
		return(model.players[(1 - model.curSide)].deck.Count);
	}
	
	public static int DeckCount(int side) {
		return(model.players[side].deck.Count);
	}
	
	public static void RemoveDeck(ShadowEraCard card) {
		model.players[card.ownerSide].deck.Remove(card);
	}
	
	public static ShadowEraCard GetDeck(int i) {
		return(model.players[model.curSide].deck[i]);
	}
	
	public static ShadowEraCard GetEnemyDeck(int i) {
		return(model.players[1 - model.curSide].deck[i]);
	}
	
	public static ShadowEraCard GetDeck(int side, int i) {
		return(model.players[side].deck[i]);
	}
	
	public static bool DeckContains(ShadowEraCard card) {
		return(model.players[card.ownerSide].deck.Contains(card));
	}
	
	public static bool EnemyDeckContains(ShadowEraCard card) {
		return(model.players[(1 - model.curSide)].deck.Contains(card));
	}
	
	/// <summary>
	/// Only hand, items, allies and graveyard are checked, so a card sitting in the deck, resources
	/// or removed list also reports as orphaned.
	/// </summary>
	public static bool IsCardOrphaned(ShadowEraCard card) {
		if (HandContains(card))
			return(false);
		if (ItemsContains(card))
			return(false);
		if (AlliesContains(card))
			return(false);
		if (GraveyardContains(card))
			return(false);
		return(true);
	}

	/// <summary>
	/// Moves a card to its original owner's graveyard, or to the removed list if it is flagged to
	/// be exiled there. The ally index is captured before removal and passed on to
	/// OnEnterGraveyard. The card is pulled from the owner's allies, items, resources and hand,
	/// then reset through SetCard, and its game object is unparented with unit scale.
	/// </summary>
	public static void AddGraveyard(ShadowEraCard card) {
		// if card is actively in the graveyard, we're just doing another death event
		bool alreadyIn = GraveyardContains(card);
		
		// remove the card... this is trickier than expected because I need to save
		// the index where killed card was in the ally array
		int indexOfRemovedAlly = -1;
		for (int i = 0; i < AlliesCount(card.ownerSide); i++) {
			ShadowEraCard c = GetAlly(card.ownerSide, i);
			if (c == card) {
				indexOfRemovedAlly = i;
				break;
			}
		}
		
		RemoveAlly(card);
        model.players[card.ownerSide].items.Remove(card);
        model.players[card.ownerSide].resources.Remove(card);
        model.players[card.ownerSide].hand.Remove(card);
		
		// Removing before adding means a card already in the graveyard is moved to the end instead
		// of listed twice; OnDiscardFromHand and OnDiscardFromDeck rely on the newest graveyard
		// card being last.
		GameModel.model.players[card.originalOwner].graveyard.Remove(card);
		if (card.exileWhenMovedToGraveyard)
			GameModel.model.players[card.originalOwner].removed.Add(card);
		else
			GameModel.model.players[card.originalOwner].graveyard.Add(card);

		// OnEnterGraveyard runs exactly once either way; a card that was already in the graveyard
		// also produces a log line first.
		if (alreadyIn) {
			UnityEngine.Debug.Log("BOOOOORK!");
			OnEnterGraveyard(card, indexOfRemovedAlly);
		}
        if (!alreadyIn)
            OnEnterGraveyard(card, indexOfRemovedAlly);

        bool revived = false;
		// revived is read before SetCard and written back after it, and it decides the side
		// SetCard receives: a revived card keeps its current ownerSide, any other card goes back
		// to originalOwner.
		if (card.revived)		// care about revived cards only
			revived = true;
		card.SetCard(card.cardNumber, card.cardSet, card.cardFlag, revived ? card.ownerSide : card.originalOwner);
        if (card.gameObject != null) {
	        card.gameObject.transform.parent = null;
	        card.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }
		if (revived)
			card.revived = true;
		model.orphanedCards.Remove(card);
	}
	
	/// <summary>
	/// Clears the card from both the current owner's and the original owner's graveyards, which are
	/// the same list unless the card changed sides.
	/// </summary>
	public static void RemoveGraveyard(ShadowEraCard card) {
		model.players[card.ownerSide].graveyard.Remove(card);
		model.players[card.originalOwner].graveyard.Remove(card);
	}
	
	public static int GraveyardCount(int side) {
		return(model.players[side].graveyard.Count);
	}
	
	public static int GraveyardCount() {
		return(model.players[model.curSide].graveyard.Count);
	}
	
	public static int EnemyGraveyardCount() {
		return(model.players[1 - model.curSide].graveyard.Count);
	}

	public static bool GraveyardContains(ShadowEraCard card) {
		return(model.players[card.originalOwner].graveyard.Contains(card));
	}
	
	public static ShadowEraCard GetGraveyard(int side, int i) {
		return(model.players[side].graveyard[i]);
	}
	
	public static ShadowEraCard GetGraveyard(int i) {
		return(model.players[model.curSide].graveyard[i]);
	}
	
	public static ShadowEraCard GetEnemyGraveyard(int i) {
		return(model.players[1 - model.curSide].graveyard[i]);
	}

	public static int MaxHandSize() {
		return(model.players[model.curSide].maxHandSize);
	}
	
	public static int MaxHandSize(int side) {
		return(model.players[side].maxHandSize);
	}
	
	/// <summary>
	/// Checks only side 0's items, whatever the current side is.
	/// </summary>
	public static bool CanViewTopCard() {
		for (int i=0; i<ItemsCount(0); i++) {
			if (GetItem(0, i).cardScript.CanViewTopCard())
				return(true);
		}
		return(false);
	}
	/// <summary>
	/// True if any of side 0's items says so through its script, or if side 1 has the Fates card
	/// number 149 among its items.
	/// </summary>
	public static bool CanViewEnemyTopCard() {
		// function - cards (non-items) that let you see the enemy deck
		for (int i=0; i<ItemsCount(0); i++) {
            if (GetItem(0, i).cardScript.CanViewEnemyTopCard())
                return true;
        }
		for (int i=0; i<ItemsCount(1); i++) {
            var item = GetItem(1, i);
            if (item.cardNumber == 149 && item.cardSet == CardSet.Fates)	// ReadingSpirit
                return true;
		}
		return false;
	}
	
	/// <summary>
	/// Asks the current side's allies and items, passing the current side as the viewer;
	/// CanEnemyViewEnemyHand asks the same of the other side's cards.
	/// </summary>
	public static bool CanViewEnemyHand() {
		// my cards
		for (int i=0; i<AlliesCount(); i++) {
			if (GetAlly(i).cardScript.CanViewEnemyHand(model.curSide))
				return(true);
		}
		for (int i=0; i<ItemsCount(); i++) {
			if (GetItem(i).cardScript.CanViewEnemyHand(model.curSide))
				return(true);
		}
		return(false);
	}
	
	public static bool CanEnemyViewEnemyHand() {
		// enemy cards
		for (int i=0; i<EnemyAlliesCount(); i++) {
			if (GetEnemyAlly(i).cardScript.CanViewEnemyHand(1 - model.curSide))
				return(true);
		}
		for (int i=0; i<EnemyItemsCount(); i++) {
			if (GetEnemyItem(i).cardScript.CanViewEnemyHand(1 - model.curSide))
				return(true);
		}
		return(false);
	}

	/// <summary>
	/// Finishes the current side's turn and starts the other's. End-of-turn callbacks run on the
	/// ending side's hero, allies and items, then those cards are readied along with its resources;
	/// the side switches, the new hero may gain shadow energy, start-of-turn callbacks run, the
	/// turn counter rises and the state moves to draw. The game state stays locked while both
	/// rounds of callbacks run and is unlocked just before draw is entered.
	/// </summary>
	public static void EndTurn() {
		// -- ending my turn --
		if(!isSimulating)
			Singleton<MatchStats>.Instance.SwitchTurn();
		
		// Per-turn combat flags are cleared before any OnTurnEnd callback runs.
		gameData.heroKilledAllyDuringCombat = false;
		gameData.heroAttackedThisTurn = false;

		gameData.endingTurn = true;
		LockGameState(true);
		// The multiplayer timers are reset for the coming turn: time since last move to 0 and turn
		// time to 60.
		GameManager.mpTimeSinceMove = 0;
		GameManager.mpTurnTime = 60;

		ShadowEraCard h = GameModel.GetHero();
		
		if (h != null)
			h.OnTurnEnd();
		int i;
		int count = AlliesCount();
		for (i = 0; i<AlliesCount(); i++) {
			h = GetAlly(i);
			
			h.OnTurnEnd();
			// If a callback removed a card, the index steps back so the card that shifted into
			// this slot is not skipped. Example: allies [A,B,C], A leaves during its OnTurnEnd,
			// the count drops from 3 to 2, i returns to -1 and the loop continues with B at 0.
			if (count != AlliesCount()) {	// can happen when we had ally returned to hand via trigger
				i--;
				count = AlliesCount();
			}
		}
		count = ItemsCount();
		for (i = 0; i<ItemsCount(); i++) {
			h = GetItem(i);
			
			h.OnTurnEnd();
			if (count != ItemsCount()) {	// can happen when we had ally returned to hand via trigger
				i--;
				count = ItemsCount();
			}
		}
		
		h = GameModel.GetHero();
		
		if (h != null) {
			h.SetAbilityExhausted (false);
			h.SetExhausted (false);
		}
		// The ending side's allies and items are readied here, at the end of its own turn, rather
		// than at the start of its next one.
		for (i = 0; i<AlliesCount(); i++) {
			h = GetAlly(i);
			h.SetAbilityExhausted (false);
			h.SetExhausted (false);
		}
		for (i = 0; i<ItemsCount(); i++) {
			h = GetItem(i);
			h.SetAbilityExhausted (false);
			h.SetExhausted (false);
		}
		// Enemy items usable by anyone get only their ability readied; they stay exhausted
		// otherwise.
		for (i=0; i<EnemyItemsCount(); i++) {
			h = GetEnemyItem(i);
			if ((h.usableByAnyone) && (h.isAbilityExhausted))
				h.SetAbilityExhausted(false);
		}
		// unexhaust all resources
		for (i=0; i<ResourcesCount(); i++)
			GetResource(i).SetCard(0, GetResource(i).ownerSide);

		// Cleared before the side switches, so the start-of-turn callbacks below run with
		// endingTurn false.
		gameData.endingTurn = false;
		
		// ---------------------
		// -- starting enemy turn --
		SetCurSide(1 - model.curSide);
		// From here GetHero, GetAlly and the other "my" helpers refer to the side that is starting
		// its turn.
		RefreshStatus();
		// The incoming hero gains one shadow energy unless some card on the board vetoes it
		// through CheckCanGenerateShadowEnergy, and this happens before its OnTurnStart.
		if ((GetHero() != null) && (CheckCanGenerateShadowEnergy(GetHero())))
			GetHero().SetShadowEnergy(GetHero().shadowEnergy + 1);
		if (GetHero() != null)
			GetHero().OnTurnStart();
		count = AlliesCount();
		for (i = 0; i<AlliesCount(); i++) {
			GetAlly(i).OnTurnStart();
			if (count != AlliesCount()) {	// can happen when we had ally returned to hand via trigger
				i--;
				count = AlliesCount();
			}
		}
		count = ItemsCount();
		for (i = 0; i<ItemsCount(); i++) {
			GetItem(i).OnTurnStart();
			if (count != ItemsCount()) {	// can happen when we had ally returned to hand via trigger
				i--;
				count = ItemsCount();
			}
		}
		
		// Runs after the new side's OnTurnStart callbacks, which therefore act before this
		// GameData call.
		gameData.EndTurn();

		//----------------------
		turnCounter ++;
		LockGameState(false);
		RefreshStatus();
		// Entering draw is the last step, after the counter increment and the status refresh.
		GameStateActivate(GameState.GameStateType.draw);
	}
	
	/// <summary>
	/// Counts the opposing hero and allies that pass CheckIsProtector; GetAttackTargets uses a
	/// non-zero count to restrict which allies may be attacked.
	/// </summary>
	public static int EnemyProtectorCount() {
		int counter = 0;
		
		if ((GetEnemyHero() != null) && (CheckIsProtector(GetEnemyHero())))
			counter++;
		for (int i=0; i<EnemyAlliesCount(); i++) {
			if (CheckIsProtector(GetEnemyAlly(i)))
				counter++;
		}
		return(counter);
	}

	/**
	 * Calculate the score of this game state. Used to determine  which one is better.
	 * @return Score for current game state
	 */
	public static float GetRelativeScore() {
		// Scores the board from side 0's point of view and flips the sign when another side is
		// current, so higher is better for the side whose turn it is. Weights: hero health ×5,
		// resources ×2, hand size ×1, each living ally's health plus cast cost plus attack if it
		// could attack, each item 1 plus cast cost for armor or weapon, and ±999 for a dead hero.
		// Example: heroes 20 and 18, resources 4 and 3, hands 3 and 5 give 10 + 2 - 2 = 10 before
		// board cards.
		float score = 0;
		
		if (model.players[0].hero != null)
			score += model.players[0].hero.curHealth * 5;
		if (model.players[1].hero != null)
			score -= model.players[1].hero.curHealth * 5;
		
		score += model.players[0].resources.Count * 2;
		score -= model.players[1].resources.Count * 2;
		
		score += model.players[0].hand.Count;
		score -= model.players[1].hand.Count;
		
		int savedSide = GameModel.CurSide();
		// CurSide is set to each ally's side while it is scored, because CanAttack is evaluated
		// relative to the current side; the saved side is restored afterwards.
		GameModel.SetCurSide(0);
		for (int i=0; i<model.players[0].allies.Count; i++) {
			ShadowEraCard a = model.players[0].allies[i];
			if (a.curHealth <= 0) continue;
			score += a.curHealth;
			score += a.castCost;
			bool exhausted = a.isExhausted;
			// Exhaustion is ignored for scoring: it is cleared so CanAttack answers as if the ally
			// were ready, then restored.
			a.isExhausted = false;
			if (a.CanAttack())
				score += a.attack;
			a.isExhausted = exhausted;
		}
		GameModel.SetCurSide(1);
		for (int i=0; i<model.players[1].allies.Count; i++) {
			ShadowEraCard a = model.players[1].allies[i];
			if (a.curHealth <= 0) continue;
			score -= a.curHealth;
			score -= a.castCost;
			bool exhausted = a.isExhausted;
			a.isExhausted = false;
			if (a.CanAttack())
				score -= a.attack;
			a.isExhausted = exhausted;
		}
		GameModel.SetCurSide(savedSide);
		
		for (int i=0; i<model.players[0].items.Count; i++) {
			ShadowEraCard a = model.players[0].items[i];
			score += 1;
			if ((a.cardSubType == CardSubTypeEnum.Armor) || (a.cardSubType == CardSubTypeEnum.Weapon))
				score += a.castCost;
		}
		for (int i=0; i<model.players[1].items.Count; i++) {
			ShadowEraCard a = model.players[1].items[i];
			score -= 1;
			if ((a.cardSubType == CardSubTypeEnum.Armor) || (a.cardSubType == CardSubTypeEnum.Weapon))
				score -= a.castCost;
		}
		
		// Side 0's dead hero is checked first, so if both heroes are at 0 or below the -999
		// applies.
		if ((model.players[0].hero != null) && (model.players[0].hero.curHealth <= 0))
			score -= 999;
		else if ((model.players[1].hero != null) && (model.players[1].hero.curHealth <= 0))
			score += 999;
		
		// By this point curSide has been restored, so the sign follows the side that called the
		// evaluation.
		if (GameModel.CurSide() != 0)
			score = score * -1;
		return (score);
	}

	/*  changing game state to new state - calling deactivate on the current state, and activate on the new state */
	public static void GameStateActivate(GameState.GameStateType newState) {
		// softChange false; the soft variant is used after combat cleanup.
		model.gameState.GameStateActivate(newState, false);
	}
	
	public static void GameStateActivate(GameState.GameStateType newState, bool softChange) {
		model.gameState.GameStateActivate(newState, softChange);
	}
	
	/**
	 * Draw a card from the deck and place it in the hand
	 */
	public static void Draw (int side) {
		// Draws the top (last) card of the given side's deck into that side's hand, switching
		// curSide for the duration and restoring it on every exit. A hand exactly at its maximum
		// draws nothing and takes no damage; a hand already above it still draws.
		int s = CurSide();
		
		SetCurSide(side);
		if (HandCount() == MaxHandSize()) {
			SetCurSide(s);
			return;
		}
		
		// An empty deck costs the hero 1 damage of type EmptyDeck instead of a card.
		if (DeckCount() == 0) {
			if (GetHero() != null)
				GetHero().Damage(1, 0.1f, null, false, true, AttackTypeEnum.EmptyDeck);
			SetCurSide(s);
			return;
		}
		
		int i = DeckCount() - 1;
		ShadowEraCard card = GetDeck(i);
		
		// add the card to hand - this will also remove it from the deck
		if ((game != null) && (!GameModel.gameData.doingAttackAnimation)) {
			// AddHand also removes the card from the deck. The draw animation runs only when a
			// Gameplay exists and no attack animation is playing; otherwise the card moves
			// silently.
			AddHand(card);
			game.DrawCard(card, side);
		} else {
			AddHand(card);
		}
		
		// Fires because the top of the deck has changed; DrawFromBottom does not fire it.
		OnTopOfDeckChanged(side);
		SetCurSide(s);
	}

	// used in Encore
	public static void DrawFromBottom (int side) {
		// Same limits as Draw, but takes index 0, the bottom card. With a game object present the
		// card is lifted 2 units on y, and it is rotated only when side 0 is current and the
		// player is not observing.
		int s = CurSide();
		
		SetCurSide(side);
		if (HandCount() == MaxHandSize()) {
			SetCurSide(s);
			return;
		}
		
		if (DeckCount() == 0) {
			if (GetHero() != null)
				GetHero().Damage(1, 0.1f, null, false, true, AttackTypeEnum.EmptyDeck);
			SetCurSide(s);
			return;
		}
		
		ShadowEraCard card = GetDeck(0);
		
		// add the card to hand - this will also remove it from the deck
		AddHand(card);
		if (card.gameObject != null) {
			if ((CurSide() == 0) && !GameManager.mpIsObserving)
				sTween.rotateBy(card.gameObject, 0.5f, 0f, 0f, 0f, -0.5f);
			Vector3 pos = card.gameObject.transform.position;
			pos.y += 2.0f;
			card.gameObject.transform.position = pos;
		}

		if ((game != null) && (!GameModel.gameData.doingAttackAnimation)) {
			game.UpdateHand();
		}
		
		SetCurSide(s);
	}
	
	/// <summary>
	/// Counts the current side's resources in the ready state (0) and writes the result to
	/// availableMana; spent ones (-1) are not counted.
	/// </summary>
	public static void UpdateAvailableMana() {
		int count = 0;
		
		for (int i=0; i<ResourcesCount(); i++)
			if (GetResource(i).cardNumber == 0)
				count++;
		availableMana = count;
	}
	
	/**
	 * Return a list of a legal attack *targets* for the specific ally. Can attack hero or allies.
	 * @param  attacker Attacking ally
	 * @return Legal targets
	 */
	public static List<ShadowEraCard> GetAttackTargets(ShadowEraCard attacker = null, bool doHighlight = false) {
		// Lists what the attacker may hit on the opposing side. The enemy hero is added whenever
		// it can be targeted and attacked, protectors or not. An ally is eligible only if no
		// protector is out, it is a protector itself, or the attacker ignores protectors. attacker
		// may be null and is passed through to the target checks as is.
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		ShadowEraCard card;
		
		// filter by hero
		card = GetEnemyHero();
		if ((card != null) && (card.CanBeTargetedBy(attacker)) && (card.CanBeAttackedBy(attacker)))
			targets.Add(card);
		// filter by allies
		for (int i=0; i<EnemyAlliesCount(); i++) {
			card = GetEnemyAlly(i);
			// The protector count is recomputed for each ally checked.
			if ((EnemyProtectorCount() == 0) || (CheckIsProtector(card)) || ((attacker != null) && (attacker.IgnoresProtector()))) {		// if there are protectors out, we can attack only them
				if ((card.CanBeTargetedBy(attacker)) && (card.CanBeAttackedBy(attacker)))
					targets.Add(card);
			}
		}
		
		// When highlighting, the list is copied into gameData so later edits to either list do not
		// affect the other; the attacker is highlighted too.
		if (doHighlight) {
			gameData.highlightedCards = new List<ShadowEraCard>(targets);
			if (attacker != null)
				attacker.HighlightCard(true);
            if (game != null)
                game.DrawHighlightedCards();
        }
		
		return targets;
	}
	
	/// <summary>
	/// Clears highlight on every listed card and on the current attacker, then empties the list;
	/// GetActionReadyCards and HighlightCards start from this.
	/// </summary>
	public static void UnhighlightCards() {
		for (int i=0; i<gameData.highlightedCards.Count; i++) {
			gameData.highlightedCards[i].HighlightCard(false);
		}
		gameData.highlightedCards.Clear();
		if (gameData.attacker != null)
			gameData.attacker.HighlightCard(false);
	}

	/**
	 * Update game model per frame.
	 * @param  deltaTime Time passed since last update
	 */
	public static void Update(float deltaTime) {
		// Per-frame tick of the encrypted mana store, then of every card in every zone, current
		// side first, then the opposing side and orphans, and finally the game state.
		model.data.Update(deltaTime);
		
		ShadowEraCard card;
		card = GetHero();
		if (card != null) {
			card.Update(deltaTime);
			
			for (int i=0; i<card.attachedCards.Count; i++)
				card.attachedCards[i].Update(deltaTime);
		}
		
		for (int i=0; i<AlliesCount(); i++) {
			card = GetAlly(i);
			card.Update(deltaTime);
			
			for (int j=0; j<card.attachedCards.Count; j++)
				card.attachedCards[j].Update(deltaTime);
			
			// If updating this ally removed it, a different card now sits at this index, so the
			// index steps back to avoid skipping it; if the list shrank below i the check fails
			// and the loop ends.
			if ((i < AlliesCount()) && (GetAlly(i) != card))
				i--;
		}
		
		for (int i=0; i<ItemsCount(); i++) {
			card = GetItem(i);
			card.Update(deltaTime);
			
			for (int j=0; j<card.attachedCards.Count; j++)
				card.attachedCards[j].Update(deltaTime);
		}
		
		for (int i=0; i<HandCount(); i++) {
			card = GetHand(i);
			card.Update(deltaTime);
		}
		
		for (int i=0; i<GraveyardCount(); i++) {
			card = GetGraveyard(i);
			card.Update(deltaTime);
		}
		
		for (int i=0; i<DeckCount(); i++) {
			card = GetDeck(i);
			card.Update(deltaTime);
		}
		
		for (int i=0; i<ResourcesCount(); i++) {
			card = GetResource(i);
			card.Update(deltaTime);
		}
		
		// enemy cards
		card = GetEnemyHero();
		if (card != null) {
			card.Update(deltaTime);
			
			for (int i=0; i<card.attachedCards.Count; i++)
				card.attachedCards[i].Update(deltaTime);
		}
		
		for (int i=0; i<EnemyAlliesCount(); i++) {
			card = GetEnemyAlly(i);
			card.Update(deltaTime);
			
			for (int j=0; j<card.attachedCards.Count; j++)
				card.attachedCards[j].Update(deltaTime);

			if ((i < EnemyAlliesCount()) && (GetEnemyAlly(i) != card))
				i--;
		}
		
		for (int i=0; i<EnemyItemsCount(); i++) {
			card = GetEnemyItem(i);
			card.Update(deltaTime);
			
			for (int j=0; j<card.attachedCards.Count; j++)
				card.attachedCards[j].Update(deltaTime);
		}
		
		for (int i=0; i<EnemyHandCount(); i++) {
			card = GetEnemyHand(i);
			card.Update(deltaTime);
		}
		
		for (int i=0; i<EnemyGraveyardCount(); i++) {
			card = GetEnemyGraveyard(i);
			card.Update(deltaTime);
		}
		
		for (int i=0; i<EnemyDeckCount(); i++) {
			card = GetEnemyDeck(i);
			card.Update(deltaTime);
		}
		
		for (int i=0; i<EnemyResourcesCount(); i++) {
			card = GetEnemyResource(i);
			card.Update(deltaTime);
		}
		
		// orphans
		for (int i=0; i<model.orphanedCards.Count; i++) {
			// An orphan that leaves the list during its own update would make the next one shift
			// into this slot, so the index steps back.
			card = model.orphanedCards[i];
			card.Update(deltaTime);
			// Contains is checked right after the update; a card that has left the orphan list
			// causes the step back.
			if (!model.orphanedCards.Contains(card))	// may have changed
				i--;
		}

		model.gameState.Update(deltaTime);
	}
	
	/**
	 * Cast a card.
	 * @param card Card to cast
	 */
	public static void Cast(ShadowEraCard card) {
		// A plain cast is never the second step of a queued play.
		Cast(card, false);
	}
	
	/// <summary>
	/// Pays for and starts resolving a card or ability. The cost comes from one of three cases
	/// below, then is paid in shadow energy or resources, a visual effect and hand redraw follow,
	/// and finally the card either resolves at once (no targets) or enters the target state, where
	/// SetTarget finishes it. With isPartTwo true nothing is paid again, though mana is still
	/// recounted.
	/// </summary>
	public static void Cast(ShadowEraCard card, bool isPartTwo) {
		// how much does summoning cost?
		ShadowEraCard h = GetHero();
		// Captured before anything can switch sides; the hand redraw below uses it.
		int s = CurSide();

		if (game != null)
			game.clickedCard = null;
		// Cleared so trap triggers caused by this cast can be detected later.
		gameData.trapTriggered = false;

		gameData.isAbility = false;
		int reduceResources;
		// Part two of a queued ability play: the summoning cost is recomputed but the card is not
		// removed from hand.
		if ((isPartTwo) && (GameController.queuedClickedCard != null) && (GameController.queuedClickedCard.cardType == CardTypeEnum.Ability) && (!GameModel.ItemsContains(GameController.queuedClickedCard))) {
			reduceResources = GetSummoningCost(card);
			gameData.isAbility = false;
		} else if (HandContains(card)) {
			// Cast from hand: the cost is read before RemoveHand, because GetSummoningCost adds
			// the card's own increase only while it is in hand.
			reduceResources = GetSummoningCost(card);
			RemoveHand(card);
			gameData.isAbility = false;
		} else {
			// Anything not in hand is treated as using an ability, priced by AbilityCost.
			gameData.isAbility = true;
			reduceResources = card.AbilityCost();
		}
		gameData.usedShadowEnergy = false;
		
		// A hero's ability is paid from its own shadow energy; for example 5 energy and cost 3
		// leave 2.
		if ((gameData.isAbility) && (card.cardType == CardTypeEnum.Hero)) {
			if (!isPartTwo) {
				gameData.usedShadowEnergy = true;
				card.SetShadowEnergy(card.shadowEnergy - reduceResources);
			}
		} else {
			// Weapon and armor abilities pay nothing here when they use durability; otherwise the
			// current side's hero pays in shadow energy.
			if ((gameData.isAbility) && ((card.cardSubType == CardSubTypeEnum.Armor) || (card.cardSubType == CardSubTypeEnum.Weapon))) {
				if (card.usesDurability) {
					// do nothing
				} else {
					if (!isPartTwo) {
						gameData.usedShadowEnergy = true;
						h.SetShadowEnergy(h.shadowEnergy - reduceResources);
					}
				}
			} else if ((gameData.isAbility) && (card.usesShadowEnergy)) {
				// Other abilities marked as using shadow energy are also paid by the current
				// side's hero, which covers an enemy item used through usableByAnyone.
				if (!isPartTwo) {
					gameData.usedShadowEnergy = true;
					h.SetShadowEnergy(h.shadowEnergy - reduceResources);
				}
			} else if (reduceResources > 0) {
				// Every remaining case with a positive cost pays from resources, except
				// durability-based abilities.
				if ((gameData.isAbility) && (card.usesDurability)) {
					// do nothing
				} else {
					if (!isPartTwo)
						SpendResources (reduceResources);
					// Recounts mana even on part two, where no resources were spent in this call.
					UpdateAvailableMana ();
				}
			}
		}
		
		// fancy circle effect
		if (card.gameObject != null) {
			// The Activated prefab is placed 0.1 above the card and parented to it, so it follows
			// the card.
			Vector3 pos = card.gameObject.transform.position;
			pos.y += 0.1f;
			GameObject activated = (GameObject) GameObject.Instantiate(Resources.Load("Activated"), pos, card.gameObject.transform.rotation);
			activated.transform.parent = card.gameObject.transform;
		}
		
		// hide cloned card in hand
		float delay = 1.0f;
		
		// Redraws the hand of the side captured at the start, with a 1 second delay.
		if (game != null)
			game.UpdateHand(s, delay, false);
		
		// remove from highlight
		gameData.highlightedCards.Remove(card);
		card.HighlightCard (false);
		
		// update card
		gameData.targetsNeeded = card.NumberOfTargets();
		if (gameData.isAbility) {
			gameData.targetsNeeded = card.NumberOfAbilityTargets();
		}
		if (gameData.targetsNeeded > 1)
			gameData.isMultipleTargets = true;
		else
			gameData.isMultipleTargets = false;
		if (gameData.targetsNeeded == 0) {
			// no targets for this card
			GameManager.mpTurnTime += 15;
			// cancelCast is cleared just before OnBeforeCardCast so any callback can set it. If
			// one does, neither OnUseAbility nor OnCast runs, but the cost stays paid,
			// OnUsedShadowEnergy still fires if energy was used, and the state still returns to
			// action.
			gameData.cancelCast = false;
			OnBeforeCardCast(card, gameData.isAbility);
			if (gameData.cancelCast) {
			} else if (gameData.isAbility) {
				card.OnUseAbility();
				OnCardAbility(card);
			} else {
				card.OnCast();
				OnCardCast(card);
			}

			// Fires only when this call actually spent shadow energy.
			if (gameData.usedShadowEnergy)
				OnUsedShadowEnergy(card);
			GameStateActivate(GameState.GameStateType.action);
		} else {
			// The casting card is stored in gameData.attacker for targeting, the pick count starts
			// at 0, and the highlight list becomes the card's valid ability or cast targets.
			if (gameData.isAbility) {
				gameData.attacker = card;
				gameData.targetsPicked = 0;
				card.StartTargeting ();
				GameStateActivate(GameState.GameStateType.target);
				gameData.highlightedCards = card.GetAbilityTargets();
				card.HighlightCard(true);
			} else {
				gameData.attacker = card;
				gameData.targetsPicked = 0;
				card.StartTargeting ();
				if (card.gameObject != null) {
					// Set only when a game object exists; it is detached from its parent while
					// targets are picked.
					gameData.CastedCard = card;
					card.gameObject.transform.parent = null;
				}
				GameStateActivate(GameState.GameStateType.target);
				gameData.highlightedCards = card.GetTargets();
				card.HighlightCard(true);
			}
			if (game != null)
				game.DrawHighlightedCards();
		}
	}

	// queuing to make sure we can see attacks in MP games
	public static void QueueAttack(ShadowEraCard _attacker, ShadowEraCard _target)  {
		// Both lists get one entry per call, keeping attacker and target aligned by index.
		model.queuedAttackers.Add(_attacker);
		model.queuedTargets.Add(_target);
	}
	
	/// <summary>
	/// Creates a new ready resource card for the given side. A game object is built only when the
	/// current hero has one, placed at the slot after the side's existing resources and turned over
	/// 180 degrees.
	/// </summary>
	public static void CreateResource(int side) {
		ShadowEraCard card = new ShadowEraCard();
		GameObject go = null;
		
		if ((GetHero() != null) && (GetHero().gameObject != null)) {
			Vector3 pos = Playmat.ResourcesLocation(side, ResourcesCount(side));
			go = (GameObject)(GameObject.Instantiate(Resources.Load("card"), pos, Quaternion.identity));
			card.SetObject(go);
		}
		
		// SetCard with 0 gives the ready value that UpdateAvailableMana counts; originalOwner is
		// then set so later graveyard and removed moves go to this side.
		card.SetCard(0, side);
		card.originalOwner = side;
		if (go != null) {
			card.SetCardBack(GameModel.CardBack(side));
			go.transform.Rotate(Vector3.forward * 180f);
			if (side == 0) {
				// Side 0 resources get a drag component, left disabled, when mid is 0 or the
				// player is not observing.
				if ((GameManager.mid == 0) || (!GameManager.mpIsObserving)) {	// not in multiplayer, or us, or us observing - can click
					go.AddComponent<UIDragCard>();
					go.GetComponent<UIDragCard>().target = go.transform;
					go.GetComponent<UIDragCard>().enabled = false;
				}
			}
		}
		AddResource (card);
	}
	
	public static void Attack(ShadowEraCard _attacker, ShadowEraCard _target)  {
		Attack(_attacker, _target, true);
	}

	/// <summary>
	/// Resolves one attack. Attacker and target are stored in gameData because every combat step
	/// reads them from there. directAttack marks the attacker and later decides whether it becomes
	/// exhausted.
	/// </summary>
	public static void Attack(ShadowEraCard _attacker, ShadowEraCard _target, bool directAttack) {
		gameData.usedShadowEnergy = false;
		gameData.attacker = _attacker;
		gameData.target = _target;
		if (directAttack)
			gameData.attacker.attackedDirectlyThisTurn = true;
		
		// Setup runs the same way for both paths: combat flags, special on-fire cases,
		// OnEnterCombat and, with a game, the move into attack position.
		model._Attack_Setup();
		
		// Without a Gameplay, or while simulating, both parts and cleanup run synchronously inside
		// this call.
		if ((game == null) || (isSimulating)) {	// no 3D representation - resolve instantly
			// A defending target without an ambushing attacker strikes first (part 2), then the
			// attacker strikes (part 1). Gear is re-read before each part because the first part
			// can wear out or remove weapons and armor.
			if ((CheckIsDefender(_target)) && (!CheckHasAmbush(_attacker))) {
				model.UpdateCombatWeaponsAndArmor();
				model._Attack_Part2();
				model.UpdateCombatWeaponsAndArmor();
				model._Attack_Part1();
			} else {
				model.UpdateCombatWeaponsAndArmor();
				model._Attack_Part1();
				model.UpdateCombatWeaponsAndArmor();
				model._Attack_Part2();
			}
			
			model._Attack_Cleanup(directAttack);
		} else {				// using coroutine
			// The animated path blocks input and hands control to _DoAttackAnimation, so this
			// method returns before combat is resolved.
			game.BlockInput(true);
			game.StartCoroutine(model._DoAttackAnimation(directAttack));
		}
	}

	/// <summary>
	/// Combat gear shared by setup, both strike parts and the animation coroutine; set only by
	/// UpdateCombatWeaponsAndArmor, so stale values persist until it is called again.
	/// </summary>
	ShadowEraCard attackerWeapon, attackerArmor, targetWeapon, targetArmor;

    /// <summary>
    /// Reads both fighters' gear from the current item lists. Only heroes get gear, because
    /// GetWeapon and GetArmor return null for other card types. Core armor number 164 on either
    /// fighter cancels that same fighter's weapon for this combat.
    /// </summary>
    private void UpdateCombatWeaponsAndArmor()  {
        attackerArmor = GetArmor(gameData.attacker);
        attackerWeapon = GetWeapon(gameData.attacker);
        targetArmor = GetArmor(gameData.target);
        targetWeapon = GetWeapon(gameData.target);

        if (attackerArmor != null && attackerArmor.cardNumber == 164 && attackerArmor.cardSet == CardSet.Core) {
            attackerWeapon = null;
        }
        if (targetArmor != null && targetArmor.cardNumber == 164 && targetArmor.cardSet == CardSet.Core) {
            targetWeapon = null;
        }
    }

	/// <summary>
	/// Prepares both cards for combat: hides any shown card, sets the combat flags, clears
	/// highlights, applies Core card 57's on-fire effect, fires OnEnterCombat and reads gear. When
	/// displaying, both fighters and their gear are tweened into attack position.
	/// </summary>
	void _Attack_Setup() {
		if (game != null)
			game.HideCard();

		gameData.doingAttackAnimation = true;
		gameData.inCombat = true;
		gameData.abortCombat = false;
		gameData.attackerWasRevivedInCombat = false;
		gameData.trapTriggered = false;

		UnhighlightCards();

		// Core card 57 sets the opposing ally on fire, only if that ally is alive, not in the
		// graveyard, and passive abilities of the 57 card are allowed. The check runs for both
		// roles.
		if (gameData.attacker.cardType == CardTypeEnum.Ally) {
            if (gameData.target.cardNumber == 57 && gameData.target.cardSet == CardSet.Core && gameData.attacker.curHealth > 0 &&
                !GraveyardContains(gameData.attacker) && CheckCanUsePassiveAbilities(gameData.target)) {
                gameData.attacker.SetOnFire(gameData.target);
            }
		}
        if (gameData.target.cardType == CardTypeEnum.Ally) {
            if (gameData.attacker.cardNumber == 57 && gameData.attacker.cardSet == CardSet.Core && gameData.target.curHealth > 0 &&
                !GraveyardContains(gameData.target) && CheckCanUsePassiveAbilities(gameData.attacker)) {
                gameData.target.SetOnFire(gameData.attacker);
            }
        }

		// OnEnterCombat runs after the on-fire effects and before gear is read.
		OnEnterCombat(gameData.attacker, gameData.target);

		// start attack animation
		UpdateCombatWeaponsAndArmor();

		if ((game != null) && (!isSimulating)) {
			sTween.stop(gameData.attacker.gameObject);
			sTween.stop(gameData.target.gameObject);
			// Both cards are parented to the main camera during the fight; _DoAttackAnimation
			// clears these parents when combat ends.
			gameData.attacker.gameObject.transform.parent = Camera.main.transform;
			gameData.target.gameObject.transform.parent = Camera.main.transform;
			
			sTween.moveTo(gameData.attacker.gameObject, 0.5f, 0, CameraControl.GetAttackPos(gameData.attacker, true));
			sTween.rotateTo(gameData.attacker.gameObject, 0.5f, 0, 90f, 180f, 0f);
			sTween.scaleTo(gameData.attacker.gameObject, 0.5f, 0, Vector3.one);
			
			sTween.moveTo(gameData.target.gameObject, 0.5f, 0, CameraControl.GetAttackPos(gameData.target, false));
			sTween.rotateTo(gameData.target.gameObject, 0.5f, 0, 90f, 180f, 0f);
			sTween.scaleTo(gameData.target.gameObject, 0.5f, 0, Vector3.one);
			// Each fighter's weapon and armor are parented under it and tweened to opposite x
			// offsets, 4.5 for the weapon and -4.5 for the armor.
			if (attackerWeapon != null) {
				attackerWeapon.gameObject.transform.parent = gameData.attacker.gameObject.transform;
				sTween.moveTo(attackerWeapon.gameObject, 0.5f, 0, 4.5f, -0.5f, 0f);
				sTween.rotateTo(attackerWeapon.gameObject, 0.5f, 0, 0f, 0f, 0f);
				sTween.scaleTo(attackerWeapon.gameObject, 0.5f, 0, Vector3.one);
			}
			if (attackerArmor != null) {
				attackerArmor.gameObject.transform.parent = gameData.attacker.gameObject.transform;
				sTween.moveTo(attackerArmor.gameObject, 0.5f, 0, -4.5f, -0.5f, 0f);
				sTween.rotateTo(attackerArmor.gameObject, 0.5f, 0, 0f, 0f, 0f);
				sTween.scaleTo(attackerArmor.gameObject, 0.5f, 0, Vector3.one);
			}
			if (targetWeapon != null) {
				targetWeapon.gameObject.transform.parent = gameData.target.gameObject.transform;
				sTween.moveTo(targetWeapon.gameObject, 0.5f, 0, 4.5f, -0.5f, 0f);
				sTween.rotateTo(targetWeapon.gameObject, 0.5f, 0, 0f, 0f, 0f);
				sTween.scaleTo(targetWeapon.gameObject, 0.5f, 0, Vector3.one);
			}
			if (targetArmor != null) {
				targetArmor.gameObject.transform.parent = gameData.target.gameObject.transform;
				sTween.moveTo(targetArmor.gameObject, 0.5f, 0, -4.5f, -0.5f, 0f);
				sTween.rotateTo(targetArmor.gameObject, 0.5f, 0, 0f, 0f, 0f);
				sTween.scaleTo(targetArmor.gameObject, 0.5f, 0, Vector3.one);
			}
		}
	}

	/// <summary>
	/// The attacker strikes the target. Damage is the attacker's attack plus its weapon's attack
	/// and bonuses, minus the target's armor and reductions, clamped to 0. After Damage the real
	/// damage is recomputed as the target's health drop, so reductions and effects inside Damage
	/// count; later special cases react only if it is positive. Example: attack 3, weapon 2, armor
	/// defense 2 and a reduction of 1 give 5 - 2 - 1 = 2.
	/// </summary>
	void _Attack_Part1() {
		gameData.attackPart = 1;
		if (!StillInPlayAndAlive(gameData.attacker) || !StillInPlayAndAlive(gameData.target))
			return;
		
		// Any OnAttackBy callback can set abortCombat and stop the strike before damage is
		// computed.
		OnAttackBy(gameData.attacker, gameData.target);
		if (gameData.abortCombat)
			return;
		// calculate life before the attack
		int healthbefore = gameData.target.curHealth;
		bool isAttackerAlly = gameData.target.cardType == CardTypeEnum.Ally && !(gameData.attacker.ownerSide == gameData.target.ownerSide);
		
		// do the attack (part 1)
		int damage;
		damage = gameData.attacker.attack;
		// Ambush from the attacker or its weapon is read before any damage and used at the end to
		// cancel the counter-attack.
		bool attackerAmbush = (CheckHasAmbush(gameData.attacker)) || ((attackerWeapon != null) && (CheckHasAmbush(attackerWeapon)));
		if (attackerWeapon != null) {
			damage += attackerWeapon.attack;

			// Core weapon number 184 gets its special-case hook before its bonuses are added.
			if ((attackerWeapon.cardNumber == 184) && (attackerWeapon.cardSet == CardSet.Core)) {
				attackerWeapon.OnSpecialCase();
			}
			// Each bonus lookup receives the running total, so the attacker's own bonuses see the
			// weapon already included.
			damage += GetAttackDamageIncrease(attackerWeapon, damage);
		}
		damage += GetAttackDamageIncrease(gameData.attacker, damage);
		
		// target's armor reduces it further
		if (targetArmor != null) {
			// Armor value is its defense plus its dynamic defense change. It is subtracted unless
			// the attacker's weapon says armor cannot reduce its damage.
			int a = targetArmor.defense + targetArmor.GetDefenseValueChange(targetArmor);
			
			// attacker's weapon can penetrate target's armor
			if ((attackerWeapon == null) || (attackerWeapon.cardScript.ArmorCanReduceWeaponDamage()))
				damage -= a;
			
			// Core armor number 162 freezes the attacker for 1.5 whenever it is in play for this
			// strike, whatever the damage.
			if ((targetArmor.cardNumber == 162) && (targetArmor.cardSet == CardSet.Core)) {
				gameData.attacker.Freeze(1.5f);
			}
			// Armor-specific reductions see the damage already lowered by armor.
			damage -= GetAttackDamageReduction(targetArmor, damage);
		}
		
		// some abilities reduce the damage
		damage -= GetAttackDamageReduction(gameData.target, damage);

		// Negative totals, or a target that cannot be damaged, become 0, so a strike never heals.
		if ((damage < 0) || (!gameData.target.CanBeDamaged(false)))
			damage = 0;
		
		// The damage type comes from the weapon if there is one. The weapon may also declare that
		// ally and armor abilities cannot reduce its damage, which is passed to Damage as
		// cannot-be-reduced.
		AttackTypeEnum dType = gameData.attacker.attackType;
		bool dReduce = true;
		if (attackerWeapon != null) {
			dType = attackerWeapon.attackType;
			dReduce = attackerWeapon.cardScript.AllyAndArmorAbilitiesCanReduceDamage();
		}
		
		// Combat damage, flagged as such, with the attacker as source.
		gameData.target.Damage(damage, 0f, gameData.attacker, true, !dReduce, dType);
		
		// any damage received affects armor/weapon... some (like heroes) have unlimited durability
		if (attackerWeapon != null) {
			// Every swing costs the attacker's weapon and the target's armor one durability, even
			// at 0 damage. At 0 or below the piece is dropped half a unit below its fighter after
			// a 1 second delay.
			attackerWeapon.DecreaseDurability();
			if (attackerWeapon.durability <= 0) {
				// drop the card
				if (attackerWeapon.gameObject != null) {
					attackerWeapon.gameObject.transform.parent = null;
					Vector3 dest = gameData.attacker.gameObject.transform.position;
					dest.y -= 0.5f;
					sTween.moveTo(attackerWeapon.gameObject, 0.5f, 1.0f, dest);
				}
			}
		}
		if (targetArmor != null) {
			targetArmor.DecreaseDurability();
			if (targetArmor.durability <= 0) {
				// drop the card
				if (targetArmor.gameObject != null) {
					targetArmor.gameObject.transform.parent = null;
					Vector3 dest = gameData.target.gameObject.transform.position;
					dest.y -= 0.5f;
					sTween.moveTo(targetArmor.gameObject, 0.5f, 1.0f, dest);
				}
			}
		}
		
		// calculate life after the attack
		damage = healthbefore - gameData.target.curHealth;
		
		// special case - excalibur- getting experience for the weapon
		if ((damage > 0) && (attackerWeapon != null) && (gameData.target.cardType == CardTypeEnum.Hero)) {
			// Fates weapon number 182 gets its hook only when real damage reached a hero.
			if ((attackerWeapon.cardNumber == 182) && (attackerWeapon.cardSet == CardSet.Fates)) {
				attackerWeapon.OnSpecialCase();
			}
		}

		// special case - inventor's grand gear- gaining level 2 for the armor
		if ((damage > 0) && (gameData.attacker.cardNumber == 10) && (gameData.attacker.cardSet == CardSet.Core) && (gameData.target.cardType == CardTypeEnum.Hero)) {
			// Core card 10 as the attacker gets its hook when it deals real damage to a hero;
			// Prophecies card 210 below follows the same rule.
			gameData.attacker.OnSpecialCase();
		}

		if ((damage > 0) && (gameData.attacker.IsCardNumber(210, CardSet.Prophecies)) && (gameData.target.cardType == CardTypeEnum.Hero)) {
			gameData.attacker.OnSpecialCase();
		}

        // Each attachment numbered 104 in Core on the weapon poisons the target once, sourced from
        // the weapon holder's hero.
        if (damage > 0 && attackerWeapon != null) {
            for (int i = 0; i < attackerWeapon.attachedCards.Count; i++) {
                if (attackerWeapon.attachedCards[i].cardNumber == 104 && attackerWeapon.attachedCards[i].cardSet == CardSet.Core) {
                    gameData.target.Poison(GetHero(attackerWeapon));
                }
            }
        }

		// special case - chest of stones- discard a card
		if ((damage > 0) && (attackerArmor != null) && (attackerArmor.cardNumber == 166) && (attackerArmor.cardSet == CardSet.Core) && (gameData.target.cardType == CardTypeEnum.Hero) && (HandCount() < MaxHandSize()) && (EnemyHandCount() > 0)) {
			// Moves one card from the opposing hand into the current side's hand. The index is
			// built from a GameManager id plus deck count, modulo the enemy hand size, so it is
			// the same on every machine replaying the game. Example: id 7, deck 20, enemy hand 4
			// gives 27 % 4 = 3. The conditions beforehand guarantee a non-empty enemy hand, so the
			// modulo never divides by zero.
			int index;
			if (GameManager.mid != 0)		// replay - in multiplayer the computer it was recorded on knew the index it was at previously
				index = (GameManager.mid + DeckCount()) % EnemyHandCount();
			else
				index = (GameManager.qid + DeckCount()) % EnemyHandCount();
			
			ShadowEraCard c = GetEnemyHand(index);
			RemoveHand(c);
			// ownerSide is changed before AddHand, because AddHand files the card under ownerSide.
			c.ownerSide = CurSide();
			AddHand(c);
		}

		if (damage > 0)
			OnAttackDamage(gameData.attacker, gameData.target);

        // special case - anubis's jackal mask (rare ability) - if enemy ended up in the graveyard, gaining attack
        if (gameData.target.curHealth <= 0 || GraveyardContains(gameData.target)) {
            // Core card 54 as the attacker gains 1 base attack and 1 health when an ally target
            // ended at 0 health or in the graveyard, provided it is still alive, in play and
            // allowed passive abilities.
            if (gameData.attacker.cardNumber == 54 && gameData.attacker.cardSet == CardSet.Core && gameData.attacker.curHealth > 0 && !GraveyardContains(gameData.attacker) && gameData.target.cardType == CardTypeEnum.Ally && CheckCanUsePassiveAbilities(gameData.attacker)) {
                gameData.attacker.GainBaseAttack(1);
                gameData.attacker.GainHealth(1);
            }
        }
        // Core weapon number 200 returns an ally target that survived real damage to its original
        // owner's hand, if that hand holds fewer than 7 cards and the target lacks Steadfast; the
        // card is reset and combat is aborted.
        if (damage > 0 && attackerWeapon != null && gameData.target.cardType == CardTypeEnum.Ally && attackerWeapon.cardNumber == 200 && attackerWeapon.cardSet == CardSet.Core && gameData.target.curHealth > 0 && !GraveyardContains(gameData.target) &&
            HandCount(gameData.target.originalOwner) < 7 && !CheckHasSteadfast(gameData.target)) {
            RemoveAlly(gameData.target);
            gameData.target.ownerSide = gameData.target.originalOwner;
            AddHand(gameData.target);
            gameData.target.ResetCard();
            gameData.abortCombat = true;
        }

        // ambush - no counter-attack
		if (attackerAmbush) {
			// abortCombat stops the counter-attack in _Attack_Part2; it is also set when the
			// target is disabled or was sent back to hand.
			gameData.abortCombat = true;
		}
	    if (gameData.target.disabledCountdown > 0) {
	        gameData.abortCombat = true;
	    }
	    if (HandContains(gameData.target)) {
	        gameData.abortCombat = true;
	    }
    }
	
	/// <summary>
	/// The target strikes back at the attacker. It happens only if the target is an ally or a hero
	/// with a weapon, combat was not aborted, and the target can defend. The calculation mirrors
	/// part 1 with the Defend increase and reduction lookups, and again re-measures real damage as
	/// the attacker's health drop.
	/// </summary>
	void _Attack_Part2() {
		gameData.attackPart = 2;
		if (!StillInPlayAndAlive(gameData.attacker) || !StillInPlayAndAlive(gameData.target))
			return;
		
		// calculate life before the attack
		int healthbefore = gameData.attacker.curHealth;
		bool isAttackerAlly = gameData.attacker.cardType == CardTypeEnum.Ally && !(gameData.attacker.ownerSide == gameData.target.ownerSide);
		
		// do counter-attack (part 2)
		int damage = 0;
		// Heroes without weapons never counter-attack.
		if ((gameData.target.cardType != CardTypeEnum.Hero) || (targetWeapon != null)) {
			if (!gameData.abortCombat) {
				if (gameData.target.CanDefend()) {
					damage = gameData.target.attack;
					
					if (targetWeapon != null) {
						damage += targetWeapon.attack;
						// Bonus lookups again receive the running total, so the target's own bonus
						// sees the weapon included.
						damage += GetDefendDamageIncrease(targetWeapon, damage);
					}
					damage += GetDefendDamageIncrease(gameData.target, damage);
					
					// attacker's armor reduces it further
					if (attackerArmor != null) {
						// The attacker's armor value is subtracted unless the target's weapon says
						// armor cannot reduce its damage.
						int a = attackerArmor.defense + attackerArmor.GetDefenseValueChange(attackerArmor);
						// target's weapon can penetrate attacker armor
						if ((targetWeapon == null) || (targetWeapon.cardScript.ArmorCanReduceWeaponDamage()))
							damage -= a;
						damage -= GetDefendDamageReduction(attackerArmor, damage);
					}
					damage -= GetDefendDamageReduction(gameData.attacker, damage);
					
					// Clamped exactly as in part 1.
					if ((damage < 0) || (!gameData.attacker.CanBeDamaged(false)))
						damage = 0;
					
					AttackTypeEnum dType = gameData.target.attackType;
					bool dReduce = true;
					if (targetWeapon != null) {
						dType = targetWeapon.attackType;
						dReduce = targetWeapon.cardScript.AllyAndArmorAbilitiesCanReduceDamage();
					}
					
					// The counter is also combat damage, with the target as source.
					gameData.attacker.Damage(damage, 0f, gameData.target, true, !dReduce, dType);

					// degrade weapon except of excalibur's
					if (targetWeapon != null) {
						// Core weapon number 194 loses no durability when counter-attacking; every
						// other weapon loses one. The attacker's armor always loses one.
						if ((targetWeapon.cardNumber != 194) || (targetWeapon.cardSet != CardSet.Core))
						    targetWeapon.DecreaseDurability();
						if (targetWeapon.durability <= 0) {
							// drop the card
							if (targetWeapon.gameObject != null) {
								targetWeapon.gameObject.transform.parent = null;
								Vector3 dest = gameData.target.gameObject.transform.position;
								dest.y -= 0.5f;
								sTween.moveTo(targetWeapon.gameObject, 0.5f, 1.0f, dest);
							}
						}
					}
					if (attackerArmor != null) {
						attackerArmor.DecreaseDurability();
						if (attackerArmor.durability <= 0) {
							// drop the card
							if (attackerArmor.gameObject != null) {
								attackerArmor.gameObject.transform.parent = null;
								Vector3 dest = gameData.attacker.gameObject.transform.position;
								dest.y -= 0.5f;
								sTween.moveTo(attackerArmor.gameObject, 0.5f, 1.0f, dest);
							}
						}
					}

					// calculate life after the attack
					damage = healthbefore - gameData.attacker.curHealth;
					
					// Only real damage taken by the attacker triggers OnAttackDamage and the
					// special cases below.
					if (damage > 0)
						OnAttackDamage(gameData.target, gameData.attacker);
					// Crystals card 10 and Prophecies card 210 as the defender get their hook when
					// they damage an attacking hero.
					if ((damage > 0) && (gameData.target.IsCardNumber(10, CardSet.Crystals)) && (gameData.attacker.cardType == CardTypeEnum.Hero)) {
						gameData.target.OnSpecialCase();
					}
					if ((damage > 0) && (gameData.target.IsCardNumber(210, CardSet.Prophecies)) && (gameData.attacker.cardType == CardTypeEnum.Hero)) {
						gameData.target.OnSpecialCase();
					}
					
					if (damage > 0 && targetWeapon != null) {
                        for (int i = 0; i < targetWeapon.attachedCards.Count; i++) {
                            if (targetWeapon.attachedCards[i].cardNumber == 104 && targetWeapon.attachedCards[i].cardSet == CardSet.Core) {
                                gameData.attacker.Poison(GetHero(targetWeapon));
                            }
                        }
                    }

					// special case - chest of stones- discard a card
					if ((damage > 0) && (targetArmor != null) && (targetArmor.cardNumber == 166) && (targetArmor.cardSet == CardSet.Core) && (ItemsContains(targetArmor)) && (gameData.attacker.cardType == CardTypeEnum.Hero) && (EnemyHandCount() < MaxHandSize()) && (HandCount() > 0)) {
						// Mirror of part 1: if the target's armor is still in its items, one card
						// moves from the current side's hand to the other side, using the same
						// index formula. HandCount() > 0 is required, so the modulo is never by
						// zero.
						int index;
						if (GameManager.mid != 0)		// replay - in multiplayer the computer it was recorded on knew the index it was at previously
							index = (GameManager.mid + DeckCount()) % HandCount();
						else
							index = (GameManager.qid + DeckCount()) % HandCount();
						
						ShadowEraCard c = GetHand(index);
						RemoveHand(c);
						// The card's side is flipped before AddHand so it lands in the opposing
						// hand.
						c.ownerSide = 1 - c.ownerSide;
						AddHand(c);
					}

                    // special case - anubis's jackal mask (rare ability) - if enemy ended up in the graveyard, gaining attack
                    if (gameData.attacker.curHealth <= 0 || GraveyardContains(gameData.attacker)) {
                        // Core card 54 as the defender gains 1 attack and 1 health when it
                        // destroys an attacking ally; unlike part 1 this check does not ask
                        // CheckCanUsePassiveAbilities.
                        if (gameData.target.cardNumber == 54 && gameData.target.cardSet == CardSet.Core && gameData.target.curHealth > 0 && !GraveyardContains(gameData.target) && gameData.attacker.cardType == CardTypeEnum.Ally) {
                            gameData.target.GainBaseAttack(1);
                            gameData.target.GainHealth(1);
                        }
                    }

				    // Core weapon 200 on the defender returns a surviving attacking ally to its
				    // original owner's hand under the same limits as part 1; combat is not aborted
				    // here.
				    if (damage > 0 && targetWeapon != null && gameData.attacker.cardType == CardTypeEnum.Ally && targetWeapon.cardNumber == 200 && targetWeapon.cardSet == CardSet.Core && gameData.attacker.curHealth > 0 && !GraveyardContains(gameData.attacker) && HandCount(gameData.attacker.originalOwner) < 7 && !CheckHasSteadfast(gameData.attacker)) {
				        RemoveAlly(gameData.attacker);
				        gameData.attacker.ownerSide = gameData.attacker.originalOwner;
				        AddHand(gameData.attacker);
				        gameData.attacker.ResetCard();
				    }
			    }
			}
		}
	}

	/// <summary>
	/// Decides whether the attacker ends exhausted, then clears the combat flags, fires
	/// OnExitCombat and returns to the action state with a soft change. An attacker that reached
	/// the graveyard or was revived mid-combat skips the exhaustion step.
	/// </summary>
	void _Attack_Cleanup(bool directAttack) {
	    // return cards back to normal
		if (!GraveyardContains(gameData.attacker) && !gameData.attackerWasRevivedInCombat) {
			// Only a direct attack exhausts by default. attackCount is then raised, and each
			// exception below can keep the attacker ready.
			bool exhaust = directAttack;
			
			// space beast, war golem gear
			gameData.attacker.attackCount++;
			// Core attachment number 114 or 84 lets the attacker stay ready after its first
			// attack: the count is 1, below 2, so exhaust is cleared; on the second attack the
			// count reaches 2 and it exhausts.
			for (int i=0; i<gameData.attacker.attachedCards.Count; i++) {
				if ((gameData.attacker.attachedCards[i].cardNumber == 114) && (gameData.attacker.attachedCards[i].cardSet == CardSet.Core) && 
				    (gameData.attacker.attackCount < 2)) {
					exhaust = false;
				}
                if (gameData.attacker.attachedCards[i].cardNumber == 84 && gameData.attacker.attachedCards[i].cardSet == CardSet.Core && gameData.attacker.attackCount < 2)  {
                    exhaust = false;
                }
			}
			
			// Slick Dash
			for (int i=0; i < AlliesCount(CurSide()); i++) {
				// A hero may attack twice while any current-side ally allows it; the same
				// count-below-2 rule applies.
				ShadowEraCard c = GetAlly(CurSide(), i);
				if ((gameData.attacker.cardType == CardTypeEnum.Hero) &&
				    (c.cardScript.AllowHeroToAttackTwice()) && (gameData.attacker.attackCount < 2)) {
					exhaust = false;
					break;
				}
			}
			
			// Any card on the board can veto exhaustion through CheckShouldExhaustAfterAttack.
			if (!model.CheckShouldExhaustAfterAttack(gameData.attacker))
				exhaust = false;
			// A card already back in hand, or one not owned by the current side, is never
			// exhausted here.
			if (HandContains(gameData.attacker))
				exhaust = false;
			if (CurSide() != gameData.attacker.ownerSide)
				exhaust = false;
			
			if (exhaust) 
				gameData.attacker.SetExhausted(true);
		}
		
		// Combat flags reset after the exhaustion decision, so checks above still see inCombat
		// true.
		gameData.doingAttackAnimation = false;
		gameData.abortCombat = false;
		gameData.inCombat = false;
		// OnExitCombat fires only when the attacker was not revived during combat; the revived
		// flag is cleared right after.
		if (!gameData.attackerWasRevivedInCombat)
			OnExitCombat(gameData.attacker, gameData.target);
		gameData.attackerWasRevivedInCombat = false;
		
		// A soft change into action once combat is over.
		GameStateActivate(GameState.GameStateType.action, true);
	}

    /// <summary>
    /// Animated form of part 1. It plays an effect at the target chosen by attack type (a weapon's
    /// type overrides the card's, claw and fangs share one prefab, magic uses the sword one),
    /// waits, resolves _Attack_Part1, and waits again.
    /// </summary>
    IEnumerator _Attack_Anim_Part1() {
	    if (!StillInPlayAndAlive(gameData.attacker) || !StillInPlayAndAlive(gameData.target))
            yield break;
        // A hero without a weapon plays and resolves nothing here.
        if (gameData.attacker.cardType != CardTypeEnum.Hero  || attackerWeapon != null) {	// heroes without weapons cannot attack
			if (!gameData.abortCombat) {
				string attackName = "attacks/AttackSword";
				switch (gameData.attacker.attackType) {
				case AttackTypeEnum.Sword:
					break;
				case AttackTypeEnum.Claw:
				case AttackTypeEnum.Fangs:
					attackName = "attacks/AttackClaw";
					break;
				case AttackTypeEnum.Bow:
					attackName = "attacks/AttackBow";
					break;
				case AttackTypeEnum.Magic:
				    attackName = "attacks/AttackSword";
                    break;
				}
				if (attackerWeapon != null) {
				    attackName = "attacks/AttackSword";
					switch (attackerWeapon.attackType) {
					case AttackTypeEnum.Sword:
						break;
					case AttackTypeEnum.Claw:
				    case AttackTypeEnum.Fangs:
						attackName = "attacks/AttackClaw";
						break;
					case AttackTypeEnum.Bow:
			            attackName = "attacks/AttackBow";
					    break;
                    case AttackTypeEnum.Magic:
                        attackName = "attacks/AttackSword";
                        break;
					}
				}
				// The effect is parented to the target, so it follows the card while it moves.
				GameObject go = (GameObject)(GameObject.Instantiate(Resources.Load(attackName), gameData.target.gameObject.transform.position, gameData.target.gameObject.transform.rotation));
				go.transform.parent = gameData.target.gameObject.transform;
				// WaitForSeconds uses scaled time, so these 2 second pauses shorten when
				// _DoAttackAnimation raises Time.timeScale to the game speed.
				yield return new WaitForSeconds(2.0f);
				_Attack_Part1();
				yield return new WaitForSeconds(2.0f);
			}
		}
	}
	
	/// <summary>
	/// Animated form of part 2, with the same gating as _Attack_Part2. Bow counters use the
	/// RetaliateBow prefab, and the effect is spawned at the attacker without being parented.
	/// </summary>
	IEnumerator _Attack_Anim_Part2() {
		if (!StillInPlayAndAlive(gameData.attacker) || !StillInPlayAndAlive(gameData.target))
			yield break;
		
		if ((gameData.target.cardType != CardTypeEnum.Hero) || (targetWeapon != null)) {
			if (!gameData.abortCombat) {
				if (gameData.target.CanDefend()) {
					string attackName = "attacks/AttackSword";
					switch (gameData.target.attackType) {
					case AttackTypeEnum.Sword:
						break;
					case AttackTypeEnum.Claw:
				    case AttackTypeEnum.Fangs:
						attackName = "attacks/AttackClaw";
						break;
				    case AttackTypeEnum.Bow:
						attackName = "attacks/RetaliateBow";
						break;
                    case AttackTypeEnum.Magic:
                        attackName = "attacks/AttackSword";
                        break;
					}
					if (targetWeapon != null) {
						attackName = "attacks/AttackSword";
						switch (targetWeapon.attackType) {
						case AttackTypeEnum.Sword:
							break;
						case AttackTypeEnum.Claw:
				        case AttackTypeEnum.Fangs:
						    attackName = "attacks/AttackClaw";
						    break;
					    case AttackTypeEnum.Bow:
						    attackName = "attacks/RetaliateBow";
						    break;
                        case AttackTypeEnum.Magic:
                            attackName = "attacks/AttackSword";
                            break;
						}
					}
					
					// The effect instance is not kept or parented.
					GameObject.Instantiate(Resources.Load(attackName), gameData.attacker.gameObject.transform.position, gameData.attacker.gameObject.transform.rotation);
					yield return new WaitForSeconds(2.0f);
					_Attack_Part2();
					yield return new WaitForSeconds(2.0f);
				}
			}
		}
	}
	
	/// <summary>
	/// Coroutine run by Gameplay for displayed combat. It waits one frame and one second, applies
	/// the configured game speed, plays both parts in the same Defender/Ambush order as the instant
	/// path, resets timeScale to 1, detaches the fighters and their gear from the camera, unblocks
	/// input, and runs cleanup.
	/// </summary>
	IEnumerator _DoAttackAnimation(bool directAttack) {
		yield return 0;
		yield return new WaitForSeconds(1f);		// wait for a bit to settle
		
		// The speed is applied only when it differs from 1, and reset afterwards to 1 rather than
		// to any earlier value.
		if (GameManager.Instance.gameSpeed != 1f)
			Time.timeScale = GameManager.Instance.gameSpeed;
		
		if ((CheckIsDefender(gameData.target)) && (!CheckHasAmbush(gameData.attacker))) {
			UpdateCombatWeaponsAndArmor();
			yield return game.StartCoroutine(_Attack_Anim_Part2());
			UpdateCombatWeaponsAndArmor();
			yield return game.StartCoroutine(_Attack_Anim_Part1());
		} else {
			UpdateCombatWeaponsAndArmor();
			yield return game.StartCoroutine(_Attack_Anim_Part1());
			UpdateCombatWeaponsAndArmor();
			yield return game.StartCoroutine(_Attack_Anim_Part2());
		}
		
		if (GameManager.Instance.gameSpeed != 1f)
			Time.timeScale = 1f;
		
		// cleanup
		gameData.attacker.gameObject.transform.parent = null;
		// Undoes the camera parenting from _Attack_Setup for both fighters and any gear read for
		// this combat.
		gameData.target.gameObject.transform.parent = null;
		
		if (attackerArmor != null)
			attackerArmor.gameObject.transform.parent = null;
		if (attackerWeapon != null)
			attackerWeapon.gameObject.transform.parent = null;
		if (targetArmor != null)
			targetArmor.gameObject.transform.parent = null;
		if (targetWeapon != null)
			targetWeapon.gameObject.transform.parent = null;
		
		// Input is unblocked before cleanup, so the state change to action happens with input
		// already enabled.
		game.BlockInput(false);
		_Attack_Cleanup(directAttack);
	}
	
	/// <summary>
	/// Fills highlightedCards with everything the current side can use right now: affordable
	/// castable hand cards, allies and hero that can attack and have a target, a hero ability it
	/// can pay for, usable items, affordable ally abilities, and enemy items usable by anyone. A
	/// card may appear twice, such as a hero that can both attack and use its ability.
	/// </summary>
	public static void GetActionReadyCards() {
		UnhighlightCards();
		
		// A queued click overrides everything: only that card is highlighted.
		if (GameController.queuedClickedCard != null) {
			UnityEngine.Debug.Log("GetActionReadyCards - found GameController.queuedClickedCard - " + GameController.queuedClickedCard.GetCardName());
			gameData.highlightedCards.Clear();
			gameData.highlightedCards.Add(GameController.queuedClickedCard);
			return;
		}

		// Mana is recounted first so the affordability checks below use current resource states.
		UpdateAvailableMana();
		for (int i=0; i<HandCount(); i++) {
			// Hand cards are priced with the full summoning cost, including board modifiers.
			if ((GetSummoningCost(GetHand(i)) <= availableMana) && (GetHand(i).CanCast()))
				gameData.highlightedCards.Add(GetHand(i));
		}
		for (int i=0; i<AlliesCount(); i++) {
			if ((GetAlly(i).CanAttack()) && (GetAttackTargets(GetAlly(i), false).Count > 0))
				gameData.highlightedCards.Add(GetAlly(i));
		}
		if ((GetHero() != null) && (GetHero().CanAttack()) && (GetAttackTargets(GetHero(), false).Count > 0))
			gameData.highlightedCards.Add(GetHero());
		
		if ((GetHero() != null) && (GetHero().AbilityCost() <= GetHero().shadowEnergy) && (GetHero().CanUseAbility()))
			gameData.highlightedCards.Add(GetHero());

		for (int i=0; i<ItemsCount(); i++) {
			ShadowEraCard c = GetItem(i);
			// Own items are added on CanUseAbility alone, with no cost check here.
			if (c.CanUseAbility()) {
				gameData.highlightedCards.Add(c);
			}
		}
		
		for (int i=0; i<AlliesCount(); i++) {
			ShadowEraCard c = GetAlly(i);
			// Ally abilities are priced in the hero's shadow energy or in mana, depending on
			// usesShadowEnergy.
			if ((c.usesShadowEnergy) && (c.AbilityCost() <= GetHero().shadowEnergy) && (c.CanUseAbility()))
				gameData.highlightedCards.Add(c);
			else if ((!c.usesShadowEnergy) && (c.AbilityCost() <= availableMana) && (c.CanUseAbility()))
				gameData.highlightedCards.Add(c);
		}
		
		for (int i=0; i<EnemyItemsCount(); i++) {
			ShadowEraCard c = GetEnemyItem(i);
			// Enemy items usable by anyone: gear and shadow-energy items are priced against the
			// current hero's energy, durability items need only CanUseAbility, and the rest are
			// priced in mana.
			if (c.usableByAnyone) {
				if ((c.cardSubType == CardSubTypeEnum.Armor) || (c.cardSubType == CardSubTypeEnum.Weapon) || (c.usesShadowEnergy)) {
					if ((c.AbilityCost() <= GetHero().shadowEnergy) && (c.CanUseAbility()))
						gameData.highlightedCards.Add(c);
				} else if (c.usesDurability) {
					if (c.CanUseAbility())
						gameData.highlightedCards.Add(c);
				} else if ((c.AbilityCost() <= availableMana) && (c.CanUseAbility())) {
					gameData.highlightedCards.Add(c);
				}
			}
		}
	}
	
	/// <summary>
	/// Sums attack bonuses for check from both heroes and from its owner's allies and items. Allies
	/// and items receive dmg plus the bonus gathered so far, so later sources see earlier ones.
	/// Positive amounts are dropped when check cannot gain bonuses; negative ones always count.
	/// Example: dmg 3, an ally giving +1 and an item giving +1 (seeing 4) total 2.
	/// </summary>
	public static int GetAttackDamageIncrease(ShadowEraCard check, int dmg) {
		int r = 0;
		
		int i = 0;
		if (GetHero() != null) {
			i = GetHero().GetAttackDamageIncrease(check, dmg);
			if ((!check.canGainBonus) && (i > 0))
				i = 0;
		}
		r += i;
		if (GetEnemyHero() != null) {
			i = GetEnemyHero().GetAttackDamageIncrease(check, dmg);
			if ((!check.canGainBonus) && (i > 0))
				i = 0;
		}
		r += i;
		
		// iterate through allies
		for (int n=0; n<AlliesCount(check.ownerSide); n++) {
			ShadowEraCard c = GetAlly(check.ownerSide, n);
			
			// The running total r is added to dmg, so each ally sees the damage already raised by
			// earlier sources.
			i = c.GetAttackDamageIncrease(check, dmg + r);
			if ((!check.canGainBonus) && (i > 0))
				i = 0;
			r += i;
		}
		
		// iterate through items
		for (int n=0; n<ItemsCount(check.ownerSide); n++) {
			ShadowEraCard c = GetItem(check.ownerSide, n);

			i = c.GetAttackDamageIncrease(check, dmg + r);
			if ((!check.canGainBonus) && (i > 0))
				i = 0;
			r += i;
		}
		return(r);
	}
	
	/// <summary>
	/// Like GetAttackDamageIncrease, but for counter-attacks, and check's own attachments are also
	/// consulted before its side's allies and items.
	/// </summary>
	public static int GetDefendDamageIncrease(ShadowEraCard check, int dmg) {
		int r = 0;
		
		int i = 0;
		if (GetHero() != null) {
			i = GetHero().GetDefendDamageIncrease(check, dmg);
			if ((!check.canGainBonus) && (i > 0))
				i = 0;
		}
		r += i;
		if (GetEnemyHero() != null) {
			i = GetEnemyHero().GetDefendDamageIncrease(check, dmg);
			if ((!check.canGainBonus) && (i > 0))
				i = 0;
		}
		r += i;
		
		// iterate through attachments
		for (int n=0; n<check.attachedCards.Count; n++) {
			i = check.attachedCards[n].GetDefendDamageIncrease(check, dmg + r);
			if ((!check.canGainBonus) && (i > 0))
				i = 0;
			r += i;
		}
		
		// iterate through allies
		for (int n=0; n<AlliesCount(check.ownerSide); n++) {
			ShadowEraCard c = GetAlly(check.ownerSide, n);

			i = c.GetDefendDamageIncrease(check, dmg + r);
			if ((!check.canGainBonus) && (i > 0))
				i = 0;
			r += i;
		}
		
		// iterate through items
		for (int n=0; n<ItemsCount(check.ownerSide); n++) {
			ShadowEraCard c = GetItem(check.ownerSide, n);

			i = c.GetDefendDamageIncrease(check, dmg + r);
			if ((!check.canGainBonus) && (i > 0))
				i = 0;
			r += i;
		}
		return(r);
	}

	// positive value means reduction of damage received
	public static int GetAttackDamageReduction(ShadowEraCard check, int dmg) {
		// Sums damage reductions for check from both heroes, its attachments, and its owner's
		// allies and items; a positive result lowers damage. Each later source sees dmg plus the
		// reduction gathered so far, and there is no bonus filter here.
		int r = 0;
		
		if (GetHero() != null)
			r += GetHero().GetAttackDamageReduction(check, dmg);
		if (GetEnemyHero() != null)
			r += GetEnemyHero().GetAttackDamageReduction(check, dmg);

		// iterate through attachments
		for (int n=0; n<check.attachedCards.Count; n++) {
			r += check.attachedCards[n].GetAttackDamageReduction(check, dmg + r);
		}
		
		// iterate through allies
		for (int n=0; n<AlliesCount(check.ownerSide); n++) {
			ShadowEraCard c = GetAlly(check.ownerSide, n);
			r += c.GetAttackDamageReduction(check, dmg + r);
		}
		
		// iterate through items
		for (int n=0; n<ItemsCount(check.ownerSide); n++) {
			ShadowEraCard c = GetItem(check.ownerSide, n);
			r += c.GetAttackDamageReduction(check, dmg + r);
		}
		
		return(r);
	}
	
	// positive value means reduction of damage received
	public static int GetDefendDamageReduction(ShadowEraCard check, int dmg) {
		// The counter-attack version of GetAttackDamageReduction, collected from the same sources
		// in the same order.
		int r = 0;
		
		if (GetHero() != null)
			r += GetHero().GetDefendDamageReduction(check, dmg);
		if (GetEnemyHero() != null)
			r += GetEnemyHero().GetDefendDamageReduction(check, dmg);
		
		// iterate through attachments
		for (int n=0; n<check.attachedCards.Count; n++) {
			r += check.attachedCards[n].GetDefendDamageReduction(check, dmg + r);
		}
		
		// iterate through allies
		for (int n=0; n<AlliesCount(check.ownerSide); n++) {
			ShadowEraCard c = GetAlly(check.ownerSide, n);
			r += c.GetDefendDamageReduction(check, dmg + r);
		}
		
		// iterate through items
		for (int n=0; n<ItemsCount(check.ownerSide); n++) {
			ShadowEraCard c = GetItem(check.ownerSide, n);
			r += c.GetDefendDamageReduction(check, dmg + r);
		}
		
		return(r);
	}

	/// <summary>
	/// Records per-turn facts about a damage event, then notifies every hero, ally and item and
	/// their attachments, current side first. Lethality is judged by comparing di.damage with the
	/// card's curHealth as it reads when this is called.
	/// </summary>
	public static void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		// Lethal damage to an ally from a hero during combat sets heroKilledAllyDuringCombat;
		// otherwise lethal damage from a current-side Ravager to an enemy ally sets
		// allyWasKilledByRavagerThisTurn.
		if ((damagedCard.cardType == CardTypeEnum.Ally) && (di.damage >= damagedCard.curHealth) && (di.source != null)) {
			if ((di.source.cardType == CardTypeEnum.Hero) && (gameData.inCombat)) {
				gameData.heroKilledAllyDuringCombat = true;
			} else if ((di.source.cardSubType == CardSubTypeEnum.Ravager) && (di.source.ownerSide == CurSide()) &&
					   (damagedCard.ownerSide != CurSide())) {
				gameData.allyWasKilledByRavagerThisTurn = true;
			}
		}

		// Any positive Magic-type damage to a card not owned by the current side counts as arcane
		// damage dealt to the enemy this turn.
		if ((damagedCard.ownerSide != CurSide()) && (di.damageType == AttackTypeEnum.Magic) && (di.damage > 0)) {
			gameData.arcaneDamageWasDealtToEnemyThisTurn = true;
		}

		if (GetHero() != null) {
			GetHero().OnDamage(damagedCard, di);
			List<ShadowEraCard> a =GetHero().attachedCards;
			for (int i=0; i<a.Count; i++)
				a[i].OnDamage(damagedCard, di);
		}
		for (int i=0; i<AlliesCount(); i++) {
			ShadowEraCard c = GetAlly(i);
			c.OnDamage(damagedCard, di);
			List<ShadowEraCard> a =c.attachedCards;
			for (int j=0; j<a.Count; j++)
				a[j].OnDamage(damagedCard, di);
		}
		for (int i=0; i<ItemsCount(); i++) {
			ShadowEraCard c = GetItem(i);
			c.OnDamage(damagedCard, di);
			List<ShadowEraCard> a =c.attachedCards;
			for (int j=0; j<a.Count; j++)
				a[j].OnDamage(damagedCard, di);
		}
		if (GetEnemyHero() != null) {
			GetEnemyHero().OnDamage(damagedCard, di);
			List<ShadowEraCard> a =GetEnemyHero().attachedCards;
			for (int i=0; i<a.Count; i++)
				a[i].OnDamage(damagedCard, di);
		}
		for (int i=0; i<EnemyAlliesCount(); i++) {
			ShadowEraCard c = GetEnemyAlly(i);
			c.OnDamage(damagedCard, di);
			List<ShadowEraCard> a =c.attachedCards;
			for (int j=0; j<a.Count; j++)
				a[j].OnDamage(damagedCard, di);
		}
		for (int i=0; i<EnemyItemsCount(); i++) {
			ShadowEraCard c = GetEnemyItem(i);
			c.OnDamage(damagedCard, di);
			List<ShadowEraCard> a =c.attachedCards;
			for (int j=0; j<a.Count; j++)
				a[j].OnDamage(damagedCard, di);
		}
	}
	
	/// <summary>
	/// These On... wrappers pack their arguments into an object array in a fixed order for
	/// CallbackOn; the receiving card scripts read them by position, so the order must not change.
	/// </summary>
	public static void OnAttackBy(ShadowEraCard attacker, ShadowEraCard target) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnAttackBy, new object[] { attacker, target });
	}
	
	public static void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnAttackDamage, new object[] { attacker, target });
	}

	public static void OnDestroyed(ShadowEraCard card) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnDestroyed, new object[] { card });
	}
	
	public static void OnCardReset(ShadowEraCard card) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnCardReset, new object[] { card });
	}

	/// <summary>
	/// The per-turn flag is set before the callbacks, so they already see it as true.
	/// </summary>
	public static void OnUsedShadowEnergy(ShadowEraCard card) {
		gameData.shadowEnergyWasUsedThisTurn = true;
		CallbackOn(SpecificCard.CallbackOnEnum.OnUsedShadowEnergy, new object[] { card });
	}
	
	/// <summary>
	/// Haste, Ambush, Protector, Stealth and Steadfast checks first require passive abilities to be
	/// allowed for the card; a passive veto makes them false without asking further.
	/// </summary>
	public static bool CheckCanUseHaste(ShadowEraCard check) {
		if (!CheckCanUsePassiveAbilities(check))
			return(false);
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseHaste, true, check));
	}

	public static bool CheckCanUseAmbush(ShadowEraCard check) {
		if (!CheckCanUsePassiveAbilities(check))
			return(false);
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseAmbush, true, check));
	}
	
	// assassin's heart disables this and all ally attachments
	public static bool CheckCanUsePassiveAbilities(ShadowEraCard check) {
		// A veto check: it returns false as soon as any card on the board answers false for check.
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUsePassiveAbilities, true, check));
	}
	
	/// <summary>
	/// Asks every card on the board, current side first (hero and attachments, allies and
	/// attachments, items and attachments, then the same for the opposing side), and returns the
	/// opposite of expectedResult at the first answer that differs from it. With expectedResult
	/// true it means "everyone allows"; with false it means "anyone grants". An empty board returns
	/// expectedResult.
	/// </summary>
	public static bool CallbackCheck(SpecificCard.CallbackCheckEnum method, bool expectedResult, ShadowEraCard check) {
		ShadowEraCard c;
		
		c = GameModel.GetHero();
		if (c != null) {
			// Short-circuits: later cards are not asked once one answer differs.
			if (c.cardScript.CallbackCheck(method, check) != expectedResult)
				return(!expectedResult);
			for (int j=0; j<c.attachedCards.Count; j++) {
				if (c.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
					return(!expectedResult);
			}
		}
		
		for (int i=0; i<AlliesCount(); i++) {
			c = GetAlly(i);
			if (c.cardScript.CallbackCheck(method, check) != expectedResult)
				return(!expectedResult);
			for (int j=0; j<c.attachedCards.Count; j++) {
				if (c.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
					return(!expectedResult);
			}
		}
		
		for (int i=0; i<ItemsCount(); i++) {
			c = GetItem(i);
			if (c.cardScript.CallbackCheck(method, check) != expectedResult)
				return(!expectedResult);
			for (int j=0; j<c.attachedCards.Count; j++) {
				if (c.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
					return(!expectedResult);
			}
		}
		
		c = GetEnemyHero();
		if (c != null) {
			if (c.cardScript.CallbackCheck(method, check) != expectedResult)
				return(!expectedResult);
			for (int j=0; j<c.attachedCards.Count; j++) {
				if (c.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
					return(!expectedResult);
			}
		}
		
		for (int i=0; i<EnemyAlliesCount(); i++) {
			c = GetEnemyAlly(i);
			if (c.cardScript.CallbackCheck(method, check) != expectedResult)
				return(!expectedResult);
			for (int j=0; j<c.attachedCards.Count; j++) {
				if (c.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
					return(!expectedResult);
			}
		}
		
		for (int i=0; i<EnemyItemsCount(); i++) {
			c = GetEnemyItem(i);
			if (c.cardScript.CallbackCheck(method, check) != expectedResult)
				return(!expectedResult);
			for (int j=0; j<c.attachedCards.Count; j++) {
				if (c.attachedCards[j].cardScript.CallbackCheck(method, check) != expectedResult)
					return(!expectedResult);
			}
		}
		// Reached only when no card answered differently.
		return(expectedResult);
	}
	
	/// <summary>
	/// Broadcasts an event to every card on the board in the same order as CallbackCheck. For
	/// allies and items the index steps back when a callback changed the list length, so a removal
	/// does not skip the next card; hero attachment lists use their live count.
	/// </summary>
	public static void CallbackOn(SpecificCard.CallbackOnEnum method, object[] functionParams) {
		ShadowEraCard c;
		
		c = GameModel.GetHero();
		if (c != null) {
			c.cardScript.CallbackOn(method, functionParams);
			for (int j=0; j<c.attachedCards.Count; j++) {
				c.attachedCards[j].cardScript.CallbackOn(method, functionParams);
			}
		}
		int i;
		int s = AlliesCount();
		for (i=0; i<AlliesCount(); i++) {
			c = GetAlly(i);
			c.cardScript.CallbackOn(method, functionParams);
			for (int j=0; j<c.attachedCards.Count; j++)
				c.attachedCards[j].cardScript.CallbackOn(method, functionParams);
			// Example: [A,B,C] where A leaves during its callback: the count drops from 3 to 2, i
			// goes back to -1 and then 0, so B is still called.
			if (s != AlliesCount()) {
				i--;
				s = AlliesCount();
			}
		}
		s = ItemsCount();
		for (i=0; i<ItemsCount(); i++) {
			c = GetItem(i);
			c.cardScript.CallbackOn(method, functionParams);
			for (int j=0; j<c.attachedCards.Count; j++)
				c.attachedCards[j].cardScript.CallbackOn(method, functionParams);
			if (s != ItemsCount()) {
				i--;
				s = ItemsCount();
			}
		}
		
		// The opposing side is always notified after the current side has finished reacting.
		c = GetEnemyHero();
		if (c != null) {
			c.cardScript.CallbackOn(method, functionParams);
			for (int j=0; j<c.attachedCards.Count; j++) {
				c.attachedCards[j].cardScript.CallbackOn(method, functionParams);
			}
		}
		s = EnemyAlliesCount();
		for (i=0; i<EnemyAlliesCount(); i++) {
			c = GetEnemyAlly(i);
			c.cardScript.CallbackOn(method, functionParams);
			for (int j=0; j<c.attachedCards.Count; j++)
				c.attachedCards[j].cardScript.CallbackOn(method, functionParams);
			if (s != EnemyAlliesCount()) {
				i--;
				s = EnemyAlliesCount();
			}
		}
		s = EnemyItemsCount();
		for (i=0; i<EnemyItemsCount(); i++) {
			c = GetEnemyItem(i);
			c.cardScript.CallbackOn(method, functionParams);
			for (int j=0; j<c.attachedCards.Count; j++)
				c.attachedCards[j].cardScript.CallbackOn(method, functionParams);
			if (s != EnemyItemsCount()) {
				i--;
				s = EnemyItemsCount();
			}
		}
	}
	
	public static bool CheckCanUseAbilities(ShadowEraCard check) {
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseAbilities, true, check));
	}
	
	public static bool CheckCanGenerateShadowEnergy(ShadowEraCard check) {
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanGenerateShadowEnergy, true, check));
	}
	
	public static bool CheckCanUseProtector(ShadowEraCard check) {
		if (!CheckCanUsePassiveAbilities(check))
			return(false);
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseProtector, true, check));
	}
	
	// this ability returns TRUE in case if card is NOT immune to enemy attachments because we call it CheckImmune..
	// otherwise our CallbackCheck works with (expectedResult) parameter to return right result
	public static bool CheckImmuneToEnemyAttachments(ShadowEraCard check) {
		// Called with expectedResult false, so a single card answering true makes the result true.
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckImmuneToEnemyAttachments, false, check));
	}
	
	public static bool CheckCanUseStealth(ShadowEraCard check) {
		if (!CheckCanUsePassiveAbilities(check))
			return(false);
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseStealth, true, check));
	}
	
	public static bool CheckCanReturnToHand(ShadowEraCard check) {
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanReturnToHand, true, check));
	}

	public static bool CheckCanUseHidden(ShadowEraCard check) {
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseHidden, true, check));
	}

	/// <summary>
	/// Also uses expectedResult false: one card answering true gives Steadfast, unless passive
	/// abilities are vetoed first.
	/// </summary>
	public static bool CheckHasSteadfast(ShadowEraCard check) {
		if (!CheckCanUsePassiveAbilities(check))
			return(false);
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckHasSteadfast, false, check));
	}

	/// <summary>
	/// heroAttackedThisTurn is set only when the attacker is the current side's hero, before the
	/// combat callbacks run.
	/// </summary>
	public static void OnEnterCombat(ShadowEraCard attacker, ShadowEraCard target) {
		if (attacker == GetHero()) {
			gameData.heroAttackedThisTurn = true;
		}
		CallbackOn(SpecificCard.CallbackOnEnum.OnEnterCombat, new object[] { attacker, target });
	}

	public static void OnExitCombat(ShadowEraCard attacker, ShadowEraCard target) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnExitCombat, new object[] { attacker, target });
	}

	public static void OnTargeted(ShadowEraCard attacker, ShadowEraCard target) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnTargeted, new object[] { attacker, target });
	}
	
	public static void OnGainedShadowEnergy(ShadowEraCard card) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnGainedShadowEnergy, new object[] { card });
	}
	
	/// <summary>
	/// Expected true, so any card answering false keeps the attacker ready after combat.
	/// </summary>
	private bool CheckShouldExhaustAfterAttack(ShadowEraCard card) {
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckShouldExhaustAfterAttack, true, card));
	}
	
	// extremely similar to CheckDamageReduction, but without the infinite loops thanks to "pure vision" card
	public static int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, 
	                                     bool isCombatDamage, bool isCantBeReduced, AttackTypeEnum damageType) {
		// Applies reductions in sequence, each source seeing the damage already lowered, and
		// returns the total reduction. Heroes and all attachments always apply theirs. With
		// isCantBeReduced true, an ally's or armor's reduction applies only if it raises damage,
		// while non-armor items apply regardless. Example: damage 5, cannot be reduced, an ally
		// offering 2 is ignored, a non-armor item offering 1 applies, so it returns 1.
		int d = damage;
		int reducedDamage = damage;
		
		if (GetHero() != null) {
			damage -= GetHero().GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			for (int j=0; j<GetHero().attachedCards.Count; j++) {
				damage -= GetHero().attachedCards[j].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			}
		}
		if (GetEnemyHero() != null) {
			damage -= GetEnemyHero().GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			for (int j=0; j<GetEnemyHero().attachedCards.Count; j++) {
				damage -= GetEnemyHero().attachedCards[j].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			}
		}
		
		for (int i=0; i<AlliesCount(); i++) {
			ShadowEraCard c = GetAlly(i);
			// reducedDamage > damage is only true for a negative reduction, which is allowed even
			// when damage cannot be reduced.
			reducedDamage = damage - c.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			if ((!isCantBeReduced) || (reducedDamage > damage))
				damage = reducedDamage;
			for (int j=0; j<c.attachedCards.Count; j++) {
				damage -= c.attachedCards[j].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			}
		}
		
		for (int i=0; i<ItemsCount(); i++) {
			ShadowEraCard c = GetItem(i);
			reducedDamage = damage - c.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			// The subtype test exempts only armor from the cannot-be-reduced rule's filtering;
			// every other item's change goes through.
			if ((!isCantBeReduced) || (reducedDamage > damage) || (c.cardSubType != CardSubTypeEnum.Armor))
				damage = reducedDamage;
		}
		
		for (int i=0; i<EnemyAlliesCount(); i++) {
			ShadowEraCard c = GetEnemyAlly(i);
			reducedDamage = damage - c.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			if ((!isCantBeReduced) || (reducedDamage > damage))
				damage = reducedDamage;
			for (int j=0; j<c.attachedCards.Count; j++) {
				damage -= c.attachedCards[j].GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			}
		}
		
		for (int i=0; i<EnemyItemsCount(); i++) {
			ShadowEraCard c = GetEnemyItem(i);
			reducedDamage = damage - c.GetDamageReduction(check, damage, attacker, isCombatDamage, damageType);
			if ((!isCantBeReduced) || (reducedDamage > damage) || (c.cardSubType != CardSubTypeEnum.Armor))
				damage = reducedDamage;
		}
		// d holds the incoming damage, so the result is the total reduction, not the final damage.
		return(d - damage);
	}

	/// <summary>
	/// Starts from castCost and adds cost changes from every card on both sides, with hero and ally
	/// attachments but not item attachments. Changes may be negative, and the total is clamped at
	/// 0. Example: cost 4 with an ally giving -2 and an item giving -3 gives -1, returned as 0.
	/// </summary>
	public static int GetSummoningCost(ShadowEraCard card) {
		int r = card.castCost;
		
		// The card's own change counts only while it is in hand, which is why Cast reads the cost
		// before RemoveHand.
		if (HandContains(card))
			r += card.cardScript.GetSummoningCostIncrease(card);
		
		if (GetHero() != null) {
			r += GetHero().cardScript.GetSummoningCostIncrease(card);
			for (int j=0; j<GetHero().attachedCards.Count; j++) {
				r += GetHero().attachedCards[j].cardScript.GetSummoningCostIncrease(card);
			}
		}
		if (GetEnemyHero() != null) {
			r += GetEnemyHero().cardScript.GetSummoningCostIncrease(card);
			for (int j=0; j<GetEnemyHero().attachedCards.Count; j++) {
				r += GetEnemyHero().attachedCards[j].cardScript.GetSummoningCostIncrease(card);
			}
		}
		
		for (int i=0; i<AlliesCount(); i++) {
			ShadowEraCard c = GetAlly(i);
			r += c.cardScript.GetSummoningCostIncrease(card);
			for (int j=0; j<c.attachedCards.Count; j++) {
				r += c.attachedCards[j].cardScript.GetSummoningCostIncrease(card);
			}
		}
		
		for (int i=0; i<ItemsCount(); i++) {
			ShadowEraCard c = GetItem(i);
			r += c.cardScript.GetSummoningCostIncrease(card);
		}
	
		for (int i=0; i<EnemyAlliesCount(); i++) {
			ShadowEraCard c = GetEnemyAlly(i);
			r += c.cardScript.GetSummoningCostIncrease(card);
			for (int j=0; j<c.attachedCards.Count; j++) {
				r += c.attachedCards[j].cardScript.GetSummoningCostIncrease(card);
			}
		}
		
		for (int i=0; i<EnemyItemsCount(); i++) {
			ShadowEraCard c = GetEnemyItem(i);
			r += c.cardScript.GetSummoningCostIncrease(card);
		}
		if (r < 0)
			return(0);
		return(r);
	}
	
	/// <summary>
	/// Advances only heroes, allies and items on both sides by the given time; unlike Update it
	/// skips attachments, hand, deck, graveyard, resources, orphans, the mana store and the game
	/// state.
	/// </summary>
	public static void Simulate(float seconds) {
		ShadowEraCard c;
		
		c = GetHero();
		if (c != null) {
			c.Update(seconds);
		}
		
		c = GetEnemyHero();
		if (c != null) {
			c.Update(seconds);
		}
		
		for (int i=0; i<AlliesCount(); i++) {
			c = GetAlly(i);
			c.Update(seconds);
		}
		
		for (int i=0; i<ItemsCount(); i++) {
			c = GetItem(i);
			c.Update(seconds);
		}
		
		for (int i=0; i<EnemyAlliesCount(); i++) {
			c = GetEnemyAlly(i);
			c.Update(seconds);
		}
		
		for (int i=0; i<EnemyItemsCount(); i++) {
			c = GetEnemyItem(i);
			c.Update(seconds);
		}
	}
	
	public static bool CheckCanUseDefender(ShadowEraCard check) {
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanUseDefender, true, check));
	}
	
	public static bool CheckCanItemBeDestroyed(ShadowEraCard check) {
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanItemBeDestroyed, true, check));
	}
	
	/// <summary>
	/// Match statistics for ability, item and ally plays are recorded only outside simulation; the
	/// OnCardCast broadcast happens in both cases.
	/// </summary>
	public static void OnCardCast(ShadowEraCard card) {
		// achievements
		if(!isSimulating) {
			if(card.cardType == CardTypeEnum.Ability)
				Singleton<MatchStats>.Instance.AbilityPlayed(card.ownerSide);
			else if(card.cardType == CardTypeEnum.Item)
				Singleton<MatchStats>.Instance.ItemPlayed(card.ownerSide);
			else if(card.cardType == CardTypeEnum.Ally)
				Singleton<MatchStats>.Instance.AllyPlayed(card.ownerSide);
		}
		
		CallbackOn(SpecificCard.CallbackOnEnum.OnCardCast, new object[] { card });
	}
	
	public static void OnCardAbility(ShadowEraCard card) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnCardAbility, new object[] { card });
	}
	
	/// <summary>
	/// The healing amount is passed through each card's script in turn, every call receiving the
	/// previous result, so the outcome is a chain of transformations rather than a sum. Item
	/// attachments are not consulted.
	/// </summary>
	public static int GetHealingReduced(ShadowEraCard check, int dmg) {
		if (GameModel.GetHero() != null) {
			dmg = GameModel.GetHero().cardScript.GetHealingReduced(check, dmg);
			for (int j=0; j<GameModel.GetHero().attachedCards.Count; j++) {
				dmg = GameModel.GetHero().attachedCards[j].cardScript.GetHealingReduced(check, dmg);
			}
		}
		
		for (int i=0; i<AlliesCount(); i++) {
			ShadowEraCard c = GetAlly(i);
			dmg = c.cardScript.GetHealingReduced(check, dmg);
			for (int j=0; j<c.attachedCards.Count; j++) {
				dmg = c.attachedCards[j].cardScript.GetHealingReduced(check, dmg);
			}
		}
		
		for (int i=0; i<ItemsCount(); i++) {
			ShadowEraCard c = GetItem(i);
			dmg = c.cardScript.GetHealingReduced(check, dmg);
		}
		
		if (GameModel.GetEnemyHero() != null) {
			dmg = GameModel.GetEnemyHero().cardScript.GetHealingReduced(check, dmg);
			for (int j=0; j<GameModel.GetEnemyHero().attachedCards.Count; j++) {
				dmg = GameModel.GetEnemyHero().attachedCards[j].cardScript.GetHealingReduced(check, dmg);
			}
		}
		
		for (int i=0; i<EnemyAlliesCount(); i++) {
			ShadowEraCard c = GetEnemyAlly(i);
			dmg = c.cardScript.GetHealingReduced(check, dmg);
			for (int j=0; j<c.attachedCards.Count; j++) {
				dmg = c.attachedCards[j].cardScript.GetHealingReduced(check, dmg);
			}
		}
		
		for (int i=0; i<EnemyItemsCount(); i++) {
			ShadowEraCard c = GetEnemyItem(i);
			dmg = c.cardScript.GetHealingReduced(check, dmg);
		}
		return(dmg);
	}

	public static void OnSacrifice(ShadowEraCard card) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnSacrifice, new object[] { card });
	}
	
	public static bool CheckCanBeAblazed(ShadowEraCard check) {
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanBeAblazed, true, check));
	}
	
	public static void OnHealed(ShadowEraCard card, ShadowEraCard source, int amount) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnHealed, new object[] { card, source, amount });
	}
	
	public static void OnAllyLeftTheBoard(int side) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnAllyLeftTheBoard, new object[] { side });
	}
	
	public static void OnTopOfDeckChanged(int side) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnTopOfDeckChanged, new object[] { side });
	}

	public static void OnHandChanged(int side)  {
		CallbackOn(SpecificCard.CallbackOnEnum.OnHandChanged, new object[] { side });
	}

	/// <summary>
	/// Relies on the discarded card being last in that side's graveyard, which AddGraveyard
	/// ensures. The card is captured before the callbacks, and its own after-discard hook runs
	/// after them. An empty graveyard gives index -1 and the list throws.
	/// </summary>
	public static void OnDiscardFromHand(int side) {
		ShadowEraCard c = GetGraveyard(side, GraveyardCount(side) - 1);		// card that was discarded
		CallbackOn(SpecificCard.CallbackOnEnum.OnDiscardFromHand, new object[] { side });
		gameData.discardedFromAnywhereThisTurn = true;
		c.cardScript.AfterDiscardedFromAnywhere();
	}
	
	/// <summary>
	/// Flags a discard from the current side's deck only when side is the current side. After the
	/// callbacks, the card's after-discard hook runs only if it is still last in the graveyard, so
	/// a callback that moved it cancels the hook.
	/// </summary>
	public static void OnDiscardFromDeck(int side) {
		ShadowEraCard c = GetGraveyard(side, GraveyardCount(side) - 1);		// card that was discarded
		if(side == GameModel.CurSide())
			gameData.discardedFromMyDeckThisTurn = true;
		CallbackOn(SpecificCard.CallbackOnEnum.OnDiscardFromDeck, new object[] { side });
		gameData.discardedFromAnywhereThisTurn = true;
		if (GetGraveyard(side, GraveyardCount(side) - 1) == c)
			c.cardScript.AfterDiscardedFromAnywhere();
	}
	
	// remove card from the game!
	public static void RemoveFromTheGame(ShadowEraCard card) {
		// Clears the card from every zone of its owner side and from both owners' graveyards, then
		// files it under its original owner's removed list. A card not in the graveyard is reset
		// first.
		if (!GameModel.GraveyardContains(card))	// if it isn't in graveyard, it won't be reset by RemoveGrave
			card.ResetCard();
		RemoveAlly(card);
		RemoveDeck(card);
		RemoveGraveyard(card);
		RemoveHand(card);
		RemoveItem(card);
		RemoveResource(card);
		AddRemoved(card);
	}
	
	public static void OnBeforeCardCast(ShadowEraCard card, bool isAbility) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnBeforeCardCast, new object[] { card, isAbility });
	}
	
	public static void OnCardDetached(ShadowEraCard attachedTo, ShadowEraCard removed, bool dontKill) {
		CallbackOn(SpecificCard.CallbackOnEnum.OnCardDetached, new object[] { attachedTo, removed, dontKill });
	}
	
	public static bool CheckCanSupportAbilitiesPreventAttack(ShadowEraCard check) {
		return(CallbackCheck(SpecificCard.CallbackCheckEnum.CheckCanSupportAbilitiesPreventAttack, true, check));
	}
	
	/// <summary>
	/// Recomputes attack, health and effects of both heroes' health and effects, of every ally, and
	/// the attack of every weapon on both sides; called after summons, side switches and turn
	/// changes so displayed values match current modifiers.
	/// </summary>
	public static void RefreshStatus() {
		if (GetHero() != null) {
			GetHero().UpdateHealth();
			GetHero().UpdateEffects();
		}
		for (int i=0; i<AlliesCount(); i++) {
			GetAlly(i).UpdateAttack();
			GetAlly(i).UpdateHealth();
			GetAlly(i).UpdateEffects();
		}
		for (int i=0; i<ItemsCount(); i++) {
			if (GetItem(i).cardSubType == CardSubTypeEnum.Weapon)
				GetItem(i).UpdateAttack();
		}
		if (GetEnemyHero() != null) {
			GetEnemyHero().UpdateHealth();
			GetEnemyHero().UpdateEffects();
		}
		for (int i=0; i<EnemyAlliesCount(); i++) {
			GetEnemyAlly(i).UpdateAttack();
			GetEnemyAlly(i).UpdateHealth();
			GetEnemyAlly(i).UpdateEffects();
		}
		for (int i=0; i<EnemyItemsCount(); i++) {
			if (GetEnemyItem(i).cardSubType == CardSubTypeEnum.Weapon)
				GetEnemyItem(i).UpdateAttack();
		}
	}
	
	/// <summary>
	/// Returns the lowest attack cap any card on the board sets for card. 999 is the starting value
	/// and means no cap. Example: caps of 5 and 3 from two cards give 3.
	/// </summary>
	public static int GetMaxAttack(ShadowEraCard card) {
		int r = 999;
		int temp;
		
		// hero
		if (GetHero() != null) {
			temp = GetHero().cardScript.GetMaxAttack(card);
			if (temp < r)
				r = temp;
			List<ShadowEraCard> a = GetHero().attachedCards;
			for (int i=0; i<a.Count; i++) {
				temp = a[i].cardScript.GetMaxAttack(card);
				if (temp < r)
					r = temp;
			}
		}
		
		// allies
		for (int i=0; i<AlliesCount(CurSide()); i++) {
			ShadowEraCard c = GetAlly(CurSide(), i);
			temp = c.cardScript.GetMaxAttack(card);
			if (temp < r)
				r = temp;
			List<ShadowEraCard> a = c.attachedCards;
			for (int j=0; j<a.Count; j++) {
				temp = a[j].cardScript.GetMaxAttack(card);
				if (temp < r)
					r = temp;
			}
		}
		
		// items
		for (int i=0; i<ItemsCount(CurSide()); i++) {
			ShadowEraCard c = GetItem(CurSide(), i);
			temp = c.cardScript.GetMaxAttack(card);
			if (temp < r)
				r = temp;
		}
		
		// enemy hero
		if (GetEnemyHero() != null) {
			temp = GetEnemyHero().cardScript.GetMaxAttack(card);
			if (temp < r)
				r = temp;
			List<ShadowEraCard> a = GetEnemyHero().attachedCards;
			for (int i=0; i<a.Count; i++) {
				temp = a[i].cardScript.GetMaxAttack(card);
				if (temp < r)
					r = temp;
			}
		}
		
		// enemy allies
		for (int i=0; i<AlliesCount(1 - CurSide()); i++) {
			ShadowEraCard c = GetAlly(1 - CurSide(), i);
			temp = c.cardScript.GetMaxAttack(card);
			if (temp < r)
				r = temp;
			List<ShadowEraCard> a = c.attachedCards;
			for (int j=0; j<a.Count; j++) {
				temp = a[j].cardScript.GetMaxAttack(card);
				if (temp < r)
					r = temp;
			}
		}
		
		// enemy items
		for (int i=0; i<ItemsCount(1 - CurSide()); i++) {
			ShadowEraCard c = GetItem(1 - CurSide(), i);
			temp = c.cardScript.GetMaxAttack(card);
			if (temp < r)
				r = temp;
		}
		
		return(r);
	}
	
	/// <summary>
	/// Same as GetMaxAttack for health caps: the minimum over every card on the board, 999 when
	/// none sets a cap.
	/// </summary>
	public static int GetMaxHealth(ShadowEraCard card) {
		int r = 999;
		int temp;
		
		// hero
		if (GetHero() != null) {
			temp = GetHero().cardScript.GetMaxHealth(card);
			if (temp < r)
				r = temp;
			List<ShadowEraCard> a = GetHero().attachedCards;
			for (int i=0; i<a.Count; i++) {
				temp = a[i].cardScript.GetMaxHealth(card);
				if (temp < r)
					r = temp;
			}
		}
		
		// allies
		for (int i=0; i<AlliesCount(CurSide()); i++) {
			ShadowEraCard c = GetAlly(CurSide(), i);
			temp = c.cardScript.GetMaxHealth(card);
			if (temp < r)
				r = temp;
			List<ShadowEraCard> a = c.attachedCards;
			for (int j=0; j<a.Count; j++) {
				temp = a[j].cardScript.GetMaxHealth(card);
				if (temp < r)
					r = temp;
			}
		}
		
		// items
		for (int i=0; i<ItemsCount(CurSide()); i++) {
			ShadowEraCard c = GetItem(CurSide(), i);
			temp = c.cardScript.GetMaxHealth(card);
			if (temp < r)
				r = temp;
		}
		
		// enemy hero
		if (GetEnemyHero() != null) {
			temp = GetEnemyHero().cardScript.GetMaxHealth(card);
			if (temp < r)
				r = temp;
			List<ShadowEraCard> a = GetEnemyHero().attachedCards;
			for (int i=0; i<a.Count; i++) {
				temp = a[i].cardScript.GetMaxHealth(card);
				if (temp < r)
					r = temp;
			}
		}
		
		// enemy allies
		for (int i=0; i<AlliesCount(1 - CurSide()); i++) {
			ShadowEraCard c = GetAlly(1 - CurSide(), i);
			temp = c.cardScript.GetMaxHealth(card);
			if (temp < r)
				r = temp;
			List<ShadowEraCard> a = c.attachedCards;
			for (int j=0; j<a.Count; j++) {
				temp = a[j].cardScript.GetMaxHealth(card);
				if (temp < r)
					r = temp;
			}
		}
		
		// enemy items
		for (int i=0; i<ItemsCount(1 - CurSide()); i++) {
			ShadowEraCard c = GetItem(1 - CurSide(), i);
			temp = c.cardScript.GetMaxHealth(card);
			if (temp < r)
				r = temp;
		}
		
		return(r);
	}

    // calculate how the game is going to react when a card is moved to graveyard
    static void OnEnterGraveyard(ShadowEraCard card, int indexOfRemovedAlly) {
        // The card's own graveyard hook runs before the board-wide broadcast.
        card.cardScript.OnEnterGraveyard(card);
        CallbackOn(SpecificCard.CallbackOnEnum.OnEnterGraveyard, new object[] {card});
    }
    
    /// <summary>
    /// An ambush needs the use-ambush check to pass first; then the Ambush keyword bit is enough,
    /// otherwise any card on the board can grant it.
    /// </summary>
    public static bool CheckHasAmbush(ShadowEraCard check) {
        if (!CheckCanUseAmbush(check))
            return false;
        // A bitwise test on the keyword flags, so other keywords set on the card do not interfere.
        if ((check.keywords & KeywordAbilities.Ambush) == KeywordAbilities.Ambush)
            return true;
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckHasAmbush, false, check);
    }
	
    public static bool CheckHasStealth(ShadowEraCard check) {
        if (!CheckCanUseStealth(check))
            return false;
        if ((check.keywords & KeywordAbilities.Stealth) == KeywordAbilities.Stealth)
            return true;
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckHasStealth, false, check);
    }
	
    /// <summary>
    /// Defender needs both the use-defender check and passive abilities; then the keyword or any
    /// granting card decides. Combat uses it to let the target strike first.
    /// </summary>
    public static bool CheckIsDefender(ShadowEraCard check) {
        if (!CheckCanUseDefender(check))
            return false;
        if (!CheckCanUsePassiveAbilities(check))
            return false;
        if ((check.keywords & KeywordAbilities.Defender) == KeywordAbilities.Defender)
            return true;
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckIsDefender, false, check);
    }
    
    /// <summary>
    /// Same structure as CheckIsDefender for Protector; EnemyProtectorCount and GetAttackTargets
    /// depend on it.
    /// </summary>
    public static bool CheckIsProtector(ShadowEraCard check) {
        if (!CheckCanUseProtector(check))
            return false;
        if (!CheckCanUsePassiveAbilities(check))
            return false;
        if ((check.keywords & KeywordAbilities.Protector) == KeywordAbilities.Protector)
            return true;
        return CallbackCheck(SpecificCard.CallbackCheckEnum.CheckIsProtector, false, check);
    }
    
    public static void TriggerTrap(ShadowEraCard card) {
		// The flag is set even during simulation; Cast and AddAlly clear it before they run their
		// callbacks, so it reports traps triggered during those calls.
		gameData.trapTriggered = true;
		// Presentation only for a local player, outside simulation, with a Gameplay present: the
		// card is shown, input blocked for 2, and the card tweened to its show position pulled 2
		// units back on z.
		if (!GameManager.mpIsObserving && !GameModel.isSimulating && (Gameplay.Instance != null)) {
			Gameplay.Instance.UpdateHand();
			Gameplay.Instance.ShowCard(card);
			Gameplay.Instance.BlockInput(2f);
			if (card.gameObject != null) {
				sTween.stop(card.gameObject);
				Vector3 dest = CameraControl.GetShowCardPos(card);
				dest.z -= 2f;

				sTween.moveTo(card.gameObject, 0.5f, 0f, dest);
				sTween.rotateTo(card.gameObject, 0.5f, 0f, CameraControl.GetShowCardRot(card));
			}
		}
	}
	
	/// <summary>
	/// Same presentation as TriggerTrap without setting the trap flag.
	/// </summary>
	public static void ShowCardForPlayer(ShadowEraCard card) {
		if (!GameManager.mpIsObserving && !GameModel.isSimulating && (Gameplay.Instance != null)) {
			Gameplay.Instance.UpdateHand();
			Gameplay.Instance.ShowCard(card);
			Gameplay.Instance.BlockInput(2f);
			if (card.gameObject != null) {
				sTween.stop(card.gameObject);
				Vector3 dest = CameraControl.GetShowCardPos(card);
				dest.z -= 2f;
				sTween.moveTo(card.gameObject, 0.5f, 0f, dest);
				sTween.rotateTo(card.gameObject, 0.5f, 0f, CameraControl.GetShowCardRot(card));
			}
		}
	}
	
	/// <summary>
	/// Records one chosen target for the card in gameData.attacker. A real card is added to the
	/// card's targets, decrementing targetsNeeded and incrementing targetsPicked. null ends
	/// targeting with what has been picked. Example: a card needing 2 targets stays in the target
	/// state after the first call and resolves on the second.
	/// </summary>
	public static void SetTarget(ShadowEraCard card, bool recordMove = false) {
		// Moves are recorded only when asked and outside simulation.
		if (!GameModel.isSimulating && recordMove)
			GameManager.RecordMove(GameManager.MoveTypeEnum.target, card);
		
		if (card != null) {
			gameData.target = card;
			gameData.attacker.SetTarget(gameData.target);
			if (gameData.attacker.cardObjectScript != null) {
				gameData.attacker.cardObjectScript._targetList.Add(card);	
			}
			gameData.targetsNeeded--;
			gameData.targetsPicked++;
		} else {
			// A null pick forces the count to zero so the cast resolves with the targets already
			// chosen.
			gameData.targetsNeeded = 0;
		}
		
		// Targeting is complete: lines and target highlights are removed, CastedCard is cleared,
		// and the card resolves as an attack or as a cast.
		if (gameData.targetsNeeded <= 0) {
			if (gameData.attacker.cardObjectScript != null) {
				gameData.attacker.cardObjectScript.RemoveTargetingLines();
				gameData.attacker.cardObjectScript.UnhighlightTargetedCards();
			}
			gameData.CastedCard = null;
			gameData.castedFromButton = false;
			if (!GameModel.isSimulating) {
				GameManager.mpTurnTime += 15;
			}
			
			// isAttacking is cleared after Attack returns; on the animated path that happens while
			// the attack coroutine is still running.
			if (gameData.isAttacking) {
				GameModel.Attack(gameData.attacker, gameData.target);
				gameData.isAttacking = false;
			} else {
				// Resolves exactly like Cast's no-target branch: a callback may cancel through
				// cancelCast, and OnUsedShadowEnergy and the return to action happen either way.
				gameData.cancelCast = false;
				OnBeforeCardCast(gameData.attacker, gameData.isAbility);
				if (gameData.cancelCast) {
					gameData.isAbility = false;
				} else if (gameData.isAbility) {
					gameData.attacker.OnUseAbility();
					OnCardAbility(gameData.attacker);
					gameData.isAbility = false;
				} else {
					gameData.attacker.OnCast();
					OnCardCast(gameData.attacker);
				}
				
				if (gameData.usedShadowEnergy)
					OnUsedShadowEnergy(gameData.attacker);
				
				GameStateActivate(GameState.GameStateType.action);
			}
		} else {
			// Outside simulation a null click is sent to the game before the state is re-entered.
			if (!GameModel.isSimulating) {
				if (GameModel.game != null) {
					GameModel.game.CardClick(null);
				}
			}
			// more targets needed - also note the gamestate will the the original one
			GameStateActivate(GameState.GameStateType.target);
			
			// Highlights are recomputed for the next pick, so targets already chosen can be
			// excluded by the card's own target logic.
			if (gameData.isAbility) {
				gameData.highlightedCards = gameData.attacker.GetAbilityTargets();
			} else {
				gameData.highlightedCards = gameData.attacker.GetTargets();
			}
			gameData.attacker.HighlightCard(true);
			if ((!GameModel.isSimulating) && (GameModel.game != null)) {
				GameModel.game.DrawHighlightedCards();	
			}
		}
	}
	
	// highlight cards that can be used right now
	public static void HighlightCards() {
		// Rebuilds highlights for the current state: action uses GetActionReadyCards, sacrifice
		// highlights every card in the current hand, and target highlights the valid attack,
		// ability or cast targets. Other states end with nothing highlighted.
		UnhighlightCards();
		
		if (GameModel.CurGameState() == GameState.GameStateType.action) {
			GetActionReadyCards();
		} else if (GameModel.CurGameState() == GameState.GameStateType.sacrifice) {
			for (int i=0; i<HandCount(); i++) {
				gameData.highlightedCards.Add(GetHand(i));
			}
		} else if (GameModel.CurGameState() == GameState.GameStateType.target) {
			if (gameData.isAttacking) {
				gameData.highlightedCards = GetAttackTargets(gameData.attacker, false);
			} else if (gameData.isAbility) {
				gameData.highlightedCards = gameData.attacker.GetAbilityTargets();
			} else {
				gameData.highlightedCards = gameData.attacker.GetTargets();
			}
		}
		
		// Drawing happens only with a Gameplay present and outside simulation; the list itself is
		// rebuilt in either case.
		if ((!GameModel.isSimulating) && (GameModel.game != null))
			GameModel.game.DrawHighlightedCards();
	}
}
