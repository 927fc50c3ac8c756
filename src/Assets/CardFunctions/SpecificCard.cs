/*
 * Holds the per-card rules attached to a ShadowEraCard through parent. The base class supplies
 * neutral default answers for dozens of virtual hooks, casting and targeting flow, and AI scoring
 * helpers, reading and changing the shared static GameModel. Targeting runs in order:
 * StartTargeting clears the targets list, SetTarget fills it, and CanCast and
 * GetTargets_DifferentEnemies read it. GetTargets_* helpers build candidate lists from GameModel's
 * hero, ally and item accessors. CallbackCheck and CallbackOn let the game invoke the check and
 * event hooks through an enum value rather than a direct call.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SpecificCard {

	public GameObject cardObj;
	/// <summary>
	/// Card this behaviour belongs to; nearly every method dereferences it, so it must be assigned
	/// before Init or any other call.
	/// </summary>
	public ShadowEraCard parent;
	/// <summary>
	/// Current selection, filled by SetTarget and emptied by StartTargeting and ClearTargets;
	/// GetTargets_DifferentEnemies reads it to leave out cards already picked.
	/// </summary>
	protected List<ShadowEraCard> targets = new List<ShadowEraCard>();

	// Use this for initialization
	public virtual void Init () {
		// Defaults for a card with no specific override: an Ability whose castCost of 999 is meant
		// to be out of reach unless a subclass sets a real cost.
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 999;
		// Card numbers -1 and 0 are both turned into Resource cards after the Ability default
		// above has been applied.
		if (parent.cardNumber == -1 || parent.cardNumber == 0) { //Puppets
			parent.cardType = CardTypeEnum.Resource;
		}
	}
	
	// Update is called once per frame
	public virtual void OnUpdate(float deltaTime) {

	}

	public virtual void OnTurnStart() {

	}

	public virtual void OnTurnEnd() {

	}

	/// <summary>
	/// Plays the effect only when a game instance exists; otherwise nothing happens and nothing is
	/// reported.
	/// </summary>
	public void DoEffect(string sfxName, ShadowEraCard effectTarget, float effectTime) {
		if (GameModel.game != null) {
			GameModel.game.DoEffect(sfxName, effectTarget, effectTime);
		}
	}

	/// <summary>
	/// Without a game instance the callback runs at once, so a caller that continues its logic
	/// inside the callback still proceeds when no visuals can play.
	/// </summary>
	public void DoEffect(string sfxName, ShadowEraCard effectTarget, float effectTime, Gameplay.CallbackFunction callback, bool isRotated = false) {
		if (GameModel.game != null) {
			GameModel.game.DoEffect(sfxName, effectTarget, effectTime, callback, isRotated);
		}
		else {
			if (callback != null) {
				callback();
			}
		}
	}

	/// <summary>
	/// Like BlockInput and HideCard below, this forwards to the game instance and silently does
	/// nothing when there is none.
	/// </summary>
	public void UpdateHand() {
		if (GameModel.game != null) {
			GameModel.game.UpdateHand();
		}
	}

	public void BlockInput(float blockTime) {
		if (GameModel.game != null) {
			GameModel.game.BlockInput(blockTime);
		}
	}

	public void HideCard() {
		if (GameModel.game != null) {
			GameModel.game.HideCard();
		}
	}

	/// <summary>
	/// Branch order decides placement: Ally type is checked first, then the Armor and Weapon
	/// subtypes go to items whatever their type, then Item type, then the Support subtype. For
	/// example, a card of type Ability with subtype Support is added as an item, not sent to the
	/// graveyard.
	/// </summary>
	public virtual void OnCast() {
		if (parent.cardType == CardTypeEnum.Ally) {
			GameModel.AddAlly(parent, true);
		}
		else if (parent.cardSubType == CardSubTypeEnum.Armor) { //let's do armors first - we don't have the constant weapon type yet
			GameModel.AddItem(parent);
		}
		else if (parent.cardSubType == CardSubTypeEnum.Weapon) {
			GameModel.AddItem(parent);
		}
		else if (parent.cardType == CardTypeEnum.Item) {
			GameModel.AddItem(parent);
		}
		else if (parent.cardSubType == CardSubTypeEnum.Support) {
			GameModel.AddItem(parent);
		}
		else {
			// Only the graveyard branch clears the cast card and the from-button flag; the other
			// branches leave both set.
			GameModel.gameData.CastedCard = null;
			GameModel.gameData.castedFromButton = false;
			GameModel.AddGraveyard(parent);
		}
	}

	public virtual void OnKilled() {

	}

	public virtual void OnRevived() {

	}

	/// <summary>
	/// Default cast check. For example, NumberOfTargets returning 1 while GetTargets is empty gives
	/// false; Artifact and Support subtypes are then limited to one copy per side through
	/// CanCastOnlyOneItem.
	/// </summary>
	public virtual bool CanCast() {
		//Check if we have any targets
		if (NumberOfTargets() > 0 && GetTargets().Count == 0) {
			return false;
		}
		if (parent.cardSubType == CardSubTypeEnum.Artifact) { //limit artifcats to 1 per side
			return CanCastOnlyOneItem();
		}
		if (parent.cardSubType == CardSubTypeEnum.Support) { //limit support cards to 1 per side
			return CanCastOnlyOneItem();
		}
		return true;
	}

	/// <summary>
	/// Does nothing, not even setting CastedCard, when the card has no scene object. Unparenting
	/// first lets the tweens move the card in world space to the fixed cast position.
	/// </summary>
	public void MoveToCastPosition() {
		if (parent.gameObject != null) {
			GameModel.gameData.CastedCard = parent;
			parent.gameObject.transform.parent = null;
			sTween.moveTo(parent.gameObject, GameManager.oneSecond, 0, new Vector3(-103, 166, -69.6f));
			sTween.rotateTo(parent.gameObject, GameManager.oneSecond, 0, Vector3.zero);
			sTween.scaleTo(parent.gameObject, GameManager.oneSecond, 0, Vector3.one);
		}
	}

	/// <summary>
	/// Call before a new round of SetTarget calls so selections from an earlier cast do not carry
	/// over.
	/// </summary>
	public virtual void StartTargeting() {
		targets.Clear();
	}

	/// <summary>
	/// Side 0 sees the Enemy camera position and any other side sees Player, so "enemy" always
	/// means the opponent of the current side.
	/// </summary>
	protected void MoveCameraToEnemy() {
		if (GameModel.CurSide() == 0) {
			CameraControl.MoveCamera (CameraControl.CameraPosition.Enemy);
		}
		else {
			CameraControl.MoveCamera (CameraControl.CameraPosition.Player);
		}
	}

	/// <summary>
	/// Mirror of MoveCameraToEnemy: side 0 gets Player, any other side gets Enemy.
	/// </summary>
	protected void MoveCameraToPlayer() {
		if (GameModel.CurSide() == 0) {
			CameraControl.MoveCamera (CameraControl.CameraPosition.Player);
		}
		else {
			CameraControl.MoveCamera (CameraControl.CameraPosition.Enemy);
		}
	}

	protected void MoveCameraToAll() {
		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
	}

	/// <summary>
	/// Clears CastedCard and adds the card to the graveyard first, then removes it from the game
	/// when it is flagged to be exiled, and finally removes it from both the item and ally lists.
	/// </summary>
	protected void MoveCastCardToGraveyard() {
		GameModel.gameData.CastedCard = null;
		GameModel.AddGraveyard(parent);
		if (GameModel.game) {
			GameModel.game.HideCard();
		}
		if (parent.exileWhenMovedToGraveyard) {
			GameModel.RemoveFromTheGame(parent);
		}
		GameModel.RemoveItem(parent);
		GameModel.RemoveAlly(parent);
	}

	public bool SelectedTargetsContains(ShadowEraCard card) {
		return targets.Contains(card);
	}

	/// <summary>
	/// Default targets: Ally and Konstant cards may target every targetable enemy. Any other card
	/// gets an empty list, which CanCast only rejects when NumberOfTargets is above zero.
	/// </summary>
	public virtual List<ShadowEraCard> GetTargets() {
		//Ally and player only - change if we need more
		if (parent.cardType == CardTypeEnum.Ally || parent.cardType == CardTypeEnum.Konstant) {
			return GetTargets_AllEnemies();
		}
		return new List<ShadowEraCard>();
	}

	/// <summary>
	/// Enemy hero first, when it exists and is targetable, then enemy allies in index order. The
	/// null targeter means no specific source is checked.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_AllEnemies() {
		List<ShadowEraCard> enemies = new List<ShadowEraCard>();
		if (GameModel.GetEnemyHero() != null && GameModel.GetEnemyHero().CanBeTargetedBy(null)) {
			enemies.Add (GameModel.GetEnemyHero());
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			if (GameModel.GetEnemyAlly(i).CanBeTargetedBy(null)) {
				enemies.Add(GameModel.GetEnemyAlly(i));
			}
		}
		return enemies;
	}

	/// <summary>
	/// Every targetable enemy item, whatever its type or subtype.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_AllEnemyItemsOrSupportAbilities() {
		List<ShadowEraCard> items = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			ShadowEraCard enemyItem = GameModel.GetEnemyItem(i);
			if (enemyItem.CanBeTargetedBy(null)) {
				items.Add(enemyItem);
			}
		}
		return items;
	}

	/// <summary>
	/// As above, but keeps only entries whose cardType is Item, so entries of other types stored
	/// with the items are skipped.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_AllEnemyItemsOnly() {
		List<ShadowEraCard> items = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			ShadowEraCard card = GameModel.GetEnemyItem(i);
			if (card.CanBeTargetedBy(null) && card.cardType == CardTypeEnum.Item) {
				items.Add(GameModel.GetEnemyItem(i));
			}
		}
		return items;
	}

	/// <summary>
	/// Targetable enemy artifacts that do not already carry a card with the same number and set as
	/// parent, so the same attachment cannot be placed twice on one artifact.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_AllEnemyArtifacts_ForAttachment() {
		List<ShadowEraCard> items = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			bool alreadyHaveAttachment = false;
			ShadowEraCard enemyItem = GameModel.GetEnemyItem(i);
			// The scan continues after a match; the flag only ever turns true, so the result is
			// unchanged.
			for (int a = 0; a < enemyItem.attachedCards.Count; a++) {
				if (enemyItem.attachedCards[a].cardNumber == parent.cardNumber && enemyItem.attachedCards[a].cardSet == parent.cardSet) {
					alreadyHaveAttachment = true;
				}
			}
			if (!alreadyHaveAttachment && enemyItem.CanBeTargetedBy(null) && enemyItem.cardSubType == CardSubTypeEnum.Artifact) {
				items.Add(GameModel.GetEnemyItem(i));
			}
		}
		return items;
	}

	/// <summary>
	/// Targetable enemy allies only, with no hero.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_EnemyAllies() {
		List<ShadowEraCard> allies = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			if (GameModel.GetEnemyAlly(i).CanBeTargetedBy(null)) {
				allies.Add(GameModel.GetEnemyAlly(i));
			}
		}
		return allies;
	}

	/// <summary>
	/// The local list named targets hides the field, so the field stays untouched here.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_AllFriendly() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		if (GameModel.GetHero().CanBeTargetedBy(null)) {
			targets.Add (GameModel.GetHero());
		}
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			if (GameModel.GetAlly(i).CanBeTargetedBy(null)) {
				targets.Add(GameModel.GetAlly(i));
			}
		}
		return targets;
	}

	protected List<ShadowEraCard> GetTargets_FriendlyAllies() {
		List<ShadowEraCard> allies = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			if (GameModel.GetAlly(i).CanBeTargetedBy(null)) {
				allies.Add(GameModel.GetAlly(i));
			}
		}
		return allies;
	}

	/// <summary>
	/// Friendly allies that are targetable and carry no copy of parent, matched by card number and
	/// set.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_FriendlyAllies_ForAttachment() {
		List<ShadowEraCard> allies = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			bool alreadyHaveAttachment = false;
			ShadowEraCard ally = GameModel.GetAlly(i);
			for (int a = 0; a < ally.attachedCards.Count; a++) {
				if (ally.attachedCards[a].cardNumber == parent.cardNumber && ally.attachedCards[a].cardSet == parent.cardSet) {
					alreadyHaveAttachment = true;
				}
			}
			if (!alreadyHaveAttachment && ally.CanBeTargetedBy(null)) {
				allies.Add (ally);
			}
		}
		return allies;
	}

	/// <summary>
	/// Same duplicate-attachment rule as the friendly version, applied to enemy allies.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_EnemyAllies_ForAttachment() {
		List<ShadowEraCard> allies = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			bool alreadyHaveAttachment = false;
			ShadowEraCard ally = GameModel.GetEnemyAlly(i);
			for (int a = 0; a < ally.attachedCards.Count; a++) {
				if (ally.attachedCards[a].cardNumber == parent.cardNumber && ally.attachedCards[a].cardSet == parent.cardSet) {
					alreadyHaveAttachment = true;
				}
			}
			if (!alreadyHaveAttachment && ally.CanBeTargetedBy(null)) {
				allies.Add (ally);
			}
		}
		return allies;
	}

	/// <summary>
	/// Applies the same filter as GetTargets_EnemyAllies.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_EnemyAllies_ForDisable() {
		List<ShadowEraCard> allies = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			ShadowEraCard ally = GameModel.GetEnemyAlly(i);
			if (ally.CanBeTargetedBy(null)) {
				allies.Add (ally);
			}
		}
		return allies;
	}

	/// <summary>
	/// Reads the enemy hero's attachments without a null check, so an enemy hero must be present.
	/// The flag is reset for each ally so one match cannot exclude later cards.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_AllEnemies_ForAttachment() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		bool alreadyHaveAttachment = false;
		ShadowEraCard card = GameModel.GetEnemyHero();
		for (int a = 0; a < card.attachedCards.Count; a++) {
			if (card.attachedCards[a].cardNumber == parent.cardNumber && card.attachedCards[a].cardSet == parent.cardSet) {
				alreadyHaveAttachment = true;
			}
		}
		if (!alreadyHaveAttachment && card.CanBeTargetedBy(null)) {
			targets.Add (card);
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			alreadyHaveAttachment = false;
			card = GameModel.GetEnemyAlly(i);
			for (int a = 0; a < card.attachedCards.Count; a++) {
				if (card.attachedCards[a].cardNumber == parent.cardNumber && card.attachedCards[a].cardSet == parent.cardSet) {
					alreadyHaveAttachment = true;
				}
			}
			if (!alreadyHaveAttachment && card.CanBeTargetedBy(null)) {
				targets.Add (card);
			}
		}
		return targets;
	}

	/// <summary>
	/// Friendly variant: no CanBeTargetedBy check is made, so only an existing copy of parent
	/// excludes the hero or an ally.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_AllFriendly_ForAttachment() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		bool alreadyHaveAttachment = false;
		ShadowEraCard card = GameModel.GetHero();
		for (int a = 0; a < card.attachedCards.Count; a++) {
			if (card.attachedCards[a].cardNumber == parent.cardNumber && card.attachedCards[a].cardSet == parent.cardSet) {
				alreadyHaveAttachment = true;
			}
		}
		if (!alreadyHaveAttachment) {
			targets.Add (card);
		}
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			alreadyHaveAttachment = false;
			card = GameModel.GetAlly(i);
			for (int a = 0; a < card.attachedCards.Count; a++) {
				if (card.attachedCards[a].cardNumber == parent.cardNumber && card.attachedCards[a].cardSet == parent.cardSet) {
					alreadyHaveAttachment = true;
				}
			}
			if (!alreadyHaveAttachment) {
				targets.Add (card);
			}
		}
		return targets;
	}

	/// <summary>
	/// Friendly allies are added without a targetability check; enemy allies must pass
	/// CanBeTargetedBy(null).
	/// </summary>
	protected List<ShadowEraCard> GetTargets_AllAllies() {
		List<ShadowEraCard> allies = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			allies.Add(GameModel.GetAlly(i));
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			if (GameModel.GetEnemyAlly(i).CanBeTargetedBy(null)) {
				allies.Add(GameModel.GetEnemyAlly(i));
			}
		}
		return allies;
	}

	/// <summary>
	/// Targetable enemies not yet in targets. For example, after SetTarget(enemyHero) the next call
	/// leaves the hero out, so a multi-target card picks distinct enemies.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_DifferentEnemies() {
		List<ShadowEraCard> possibleTargets = new List<ShadowEraCard>();
		ShadowEraCard enemyHero = GameModel.GetEnemyHero ();
		if (enemyHero != null) {
			if (enemyHero.CanBeTargetedBy(null) && !targets.Contains(enemyHero)) {
				possibleTargets.Add (enemyHero);
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount (); i++) {
			if (GameModel.GetEnemyAlly(i).CanBeTargetedBy(null) && !targets.Contains(GameModel.GetEnemyAlly(i))) {
				possibleTargets.Add (GameModel.GetEnemyAlly (i));
			}
		}
		return possibleTargets;
	}

	/// <summary>
	/// Gathers attachments from both sides in the order hero, allies, items, enemy hero, enemy
	/// allies, enemy items. An attachment is only listed when both its host and the attachment can
	/// be targeted by targeter; the variable hero is reused for every host.
	/// </summary>
	protected List<ShadowEraCard> GetTargets_AllAttachments(ShadowEraCard targeter) {
		List<ShadowEraCard> cards = new List<ShadowEraCard> ();
		ShadowEraCard hero = GameModel.GetHero();
		if (hero != null && hero.CanBeTargetedBy(targeter)) {
			for (int i = 0; i < hero.attachedCards.Count; i++) {
				if (hero.attachedCards[i].CanBeTargetedBy(targeter)) {
					cards.Add (hero.attachedCards[i]);
				}
			}
		}
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			hero = GameModel.GetAlly(i);
			if (hero.CanBeTargetedBy(targeter)) {
				for (int a = 0; a < hero.attachedCards.Count; a++) {
					if (hero.attachedCards[a].CanBeTargetedBy(targeter)) {
						cards.Add (hero.attachedCards[a]);
					}
				}
			}
		}
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			hero = GameModel.GetItem(i);
			if (hero.CanBeTargetedBy(targeter)) {
				for (int a = 0; a < hero.attachedCards.Count; a++) {
					if (hero.attachedCards[a].CanBeTargetedBy(targeter)) {
						cards.Add (hero.attachedCards[a]);
					}
				}
			}
		}
		hero = GameModel.GetEnemyHero();
		if (hero != null && hero.CanBeTargetedBy(targeter)) {
			for (int i = 0; i < hero.attachedCards.Count; i++) {
				if (hero.attachedCards[i].CanBeTargetedBy(targeter)) {
					cards.Add (hero.attachedCards[i]);
				}
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			hero = GameModel.GetEnemyAlly(i);
			if (hero.CanBeTargetedBy(targeter)) {
				for (int a = 0; a < hero.attachedCards.Count; a++) {
					if (hero.attachedCards[a].CanBeTargetedBy(targeter)) {
						cards.Add (hero.attachedCards[a]);
					}
				}
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			hero = GameModel.GetEnemyItem(i);
			if (hero.CanBeTargetedBy(targeter)) {
				for (int a = 0; a < hero.attachedCards.Count; a++) {
					if (hero.attachedCards[a].CanBeTargetedBy(targeter)) {
						cards.Add (hero.attachedCards[a]);
					}
				}
			}
		}
		return cards;
	}

	/// <summary>
	/// Zero means casting needs no target; overriding this also changes CanCast and SetTarget.
	/// </summary>
	public virtual int NumberOfTargets() {
		return 0;
	}

	/// <summary>
	/// With one target required, each call replaces the previous pick. With more, picks accumulate
	/// with no duplicate check: NumberOfTargets of 2 and two calls leave two entries.
	/// </summary>
	public virtual void SetTarget(ShadowEraCard obj) {
		if (NumberOfTargets() == 1) { //discard any previous target
			targets.Clear();
		}
		// When the ability flag is set and the ability takes one target, the list is cleared as
		// well, even if NumberOfTargets is not 1.
		if (GameModel.gameData.isAbility && NumberOfAbilityTargets() == 1) { //Also clear targets if it's ability
			targets.Clear();
		}
		targets.Add(obj);
	}

	public void ClearTargets() {
		targets.Clear();
	}

	/// <summary>
	/// The 999 default matches Init's castCost and acts as an unaffordable price until overridden.
	/// </summary>
	public virtual int AbilityCost() {
		return 999;
	}

	public virtual bool CanUseAbility() {
		return true;
	}

	public virtual int NumberOfAbilityTargets() {
		return 0;
	}

	public virtual List<ShadowEraCard> GetAbilityTargets() {
		return new List<ShadowEraCard>();
	}

	public virtual void OnUseAbility() {
	}

	public virtual void OnSummoned(ShadowEraCard card) {
	}

	public virtual void OnDestroyed(ShadowEraCard card) {
	}

	public virtual void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
	}

	public virtual void OnAttackBy(ShadowEraCard attacker, ShadowEraCard target) {
	}

	public virtual bool CanAttack(ShadowEraCard check) {
		return true;
	}

	public virtual bool CanDefend() {
		return true;
	}

	public virtual bool CanBeTargeted(ShadowEraCard check, ShadowEraCard targeter) {
		return true;
	}

	public virtual void Detatch(bool dontKill, bool parentLeftPlay) {
		if (parent.gameObject) {
			parent.gameObject.transform.parent = null;
			parent.gameObject.transform.localScale = new Vector3(1,1,1);
		}
		ShadowEraCard attachedTo = parent.attachedTo;
		attachedTo.attachedCards.Remove(parent);
		if (!dontKill) {
			parent.DestroyCard();
		}
	}

	/// <summary>
	/// Uses ability targets when the card has them and is not in its owner's hand, and cast targets
	/// otherwise. It returns the first candidate, or null when there are none.
	/// </summary>
	public virtual ShadowEraCard AI_PickBestTarget() {
		List<ShadowEraCard> aiTargets = new List<ShadowEraCard>();
		if (NumberOfAbilityTargets() > 0 && !GameModel.HandContains(parent)) {
			aiTargets = GetAbilityTargets ();
		}
		else {
			aiTargets = GetTargets ();
		}
		if (aiTargets.Count == 0) {
			return null;
		}
		return aiTargets[0];
	}

	/// <summary>
	/// Scores each candidate at castCost, with Konstant cards counted as 5, doubled when damage
	/// would kill it (curHealth &lt;= damage), and forced to 1 when it cannot be damaged. Example
	/// with damage 2: cost 3 and health 2 scores 6, cost 5 and health 6 scores 5, so the first
	/// wins. The strict &gt; keeps the earlier card on ties, and an empty list throws on
	/// targets[0].
	/// </summary>
	protected ShadowEraCard BestTargetForDamage(List<ShadowEraCard> targets, int damage) {
		int bestValue = 0;
		int bestTarget = 0;
		for (int i = 0; i < targets.Count; i++) {
			int value = 0;
			ShadowEraCard checkCard = targets[i];
			int castCost = checkCard.castCost;
			if (checkCard.cardType == CardTypeEnum.Konstant) {
				castCost = 5;
			}
			value += castCost;
			if (checkCard.curHealth <= damage) {
				value += castCost;
			}
			if (!checkCard.CanBeDamaged(false)) {
				value = 1;
			}
			if (value > bestValue) {
				bestTarget = i;
				bestValue = value;
			}
		}
		return targets[bestTarget];
	}

	/// <summary>
	/// Picks the card that can attack with the largest castCost + attack, e.g. cost 4 and attack 3
	/// (7) over cost 2 and attack 4 (6). If no card passes, index 0 is returned anyway, and an
	/// empty list throws.
	/// </summary>
	protected ShadowEraCard BestTargetToDisable(List<ShadowEraCard> targets) {
		int bestValue = 0;
		int bestTarget = 0;
		for (int i = 0; i < targets.Count; i++) {
			ShadowEraCard checkCard = targets[i];
			if (checkCard.castCost + checkCard.attack > bestValue && checkCard.CanAttack()) {
				bestValue = checkCard.castCost + checkCard.attack;
				bestTarget = i;
			}
		}
		return targets[bestTarget];
	}

	/// <summary>
	/// The base score of 0 tells the AI not to play a card that has no override.
	/// </summary>
	public virtual float AI_ActionScore() { //0 = don't play, 30 = might play, 50 = medium, 60 = play, 70 = play well, 100 = must play
		return 0;
	}

	/// <summary>
	/// Returns -100 when any own item already has parent's cardType, which marks the hero item slot
	/// as taken, and 100 otherwise.
	/// </summary>
	public float AI_ActionScoreHeroItem() {
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			if (GameModel.GetItem(i).cardType == parent.cardType) {
				return -100;
			}
		}
		return 100; //we can play, hero item slot is available
	}

	/// <summary>
	/// False when an own item has the same card number and set as parent; CanCast uses this for
	/// artifacts and supports.
	/// </summary>
	public bool CanCastOnlyOneItem() {
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			if (GameModel.GetItem(i).cardNumber == parent.cardNumber && GameModel.GetItem(i).cardSet == parent.cardSet) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Same one-copy rule as CanCastOnlyOneItem, checked against own allies.
	/// </summary>
	public bool CanCastOnlyOneAlly() {
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			if (GameModel.GetAlly(i).cardNumber == parent.cardNumber && GameModel.GetAlly(i).cardSet == parent.cardSet) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The damage, value and type hooks below return 0 or None, meaning no change, so a card only
	/// affects combat by overriding them.
	/// </summary>
	public virtual int GetAttackDamageIncrease(ShadowEraCard check, int dmg) {
		return 0;
	}

	public virtual int GetAttackDamageReduction(ShadowEraCard check, int dmg) {
		return 0;
	}
	
	public virtual int GetDefendDamageIncrease(ShadowEraCard check, int dmg) {
		return 0;
	}
	
	public virtual int GetDefendDamageReduction(ShadowEraCard check, int dmg) {
		return 0;
	}

	public virtual int GetDealtDamageReduction(int damage, bool isCombatDamage) {
		return 0;
	}

	public virtual int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		return 0;
	}

	public virtual void OnSpecialCase() { //if we want to change some other numbers than damage reduction
	}

	public virtual void WeaponKilledAlly(bool opposingAlly) { //this function is called after weapon kills an ally
	}

	public virtual void ChangeControl(ShadowEraCard card) { //for those cases when some card's control changes during the game
	}

	public virtual int GetAttackValueChange(ShadowEraCard card) {
		return 0;
	}

	public virtual int GetDefenseValueChange(ShadowEraCard card) {
		return 0;
	}

	public virtual AttackTypeEnum GetAttackTypeChange(ShadowEraCard card) {
		return AttackTypeEnum.None;
	}

	public virtual bool CanBeAttacked(ShadowEraCard check) {
		return true;
	}

	public virtual bool CanBeAttackedBy(ShadowEraCard check, ShadowEraCard attacker) {
		return true;
	}

	public virtual bool CanBeIncapacitated() {
		return true;
	}

	public virtual bool CanBeDamaged(ShadowEraCard check) {
		return true;
	}

	public virtual int GetExtraDurabilityLoss(ShadowEraCard card) {
		return 0;
	}

	public virtual bool CanViewEnemyHand(int checkSide) {
		return false;
	}

	public virtual bool CanViewTopCard() {
		return false;
	}

	public virtual bool CanViewEnemyTopCard() {
		return false;
	}

	public virtual bool CheckCanUseHaste(ShadowEraCard check) {
		return true;
	}

	public virtual bool CheckCanUsePassiveAbilities(ShadowEraCard check) {
		return true;
	}

	public virtual bool CheckCanUseAbilities(ShadowEraCard check) {
		return true;
	}

	public virtual void OnCardAttached(ShadowEraCard attachedCard) {
	}

	public virtual void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
	}

	public virtual bool IgnoresStealth() {
		return false;
	}

	public virtual bool IgnoresProtector() {
		return false;
	}

	public virtual void OnFrozen() {
	}

	public virtual void OnBaseAttackGain() {
	}

	public virtual void OnHealthGain() {
	}

	public virtual void OnAllyLeftTheBoard(int side) {
	}

	public virtual void OnTopOfDeckChanged(int side) {
	}

	public virtual void OnUsedShadowEnergy(ShadowEraCard card) { //called on all cards each time someone used shadow energy
	}

	public virtual bool CheckCanUseAmbush(ShadowEraCard check) {
		return true;
	}

	public virtual bool CheckHasSteadfast(ShadowEraCard check) {
		return false;
	}

	public virtual bool CheckHasAmbush(ShadowEraCard check) {
		return false;
	}

	public virtual int GetSummoningCostIncrease(ShadowEraCard card) {
		return 0;
	}

	public virtual bool CheckCanUseStealth(ShadowEraCard check) {
		return true;
	}

	public virtual bool CheckCanUseHidden(ShadowEraCard check) {
		return true;
	}

	public virtual bool CheckCanUseProtector(ShadowEraCard check) {
		return true;
	}

	public virtual bool CheckImmuneToEnemyAttachments(ShadowEraCard check) {
		return false;
	}

	public virtual bool AllowHeroToAttackTwice() {
		return false;
	}

	public virtual void OnEnterCombat(ShadowEraCard attacker, ShadowEraCard target) {
	}

	public virtual void OnTargeted(ShadowEraCard targeter, ShadowEraCard target) {
	}

	public virtual void OnGainedShadowEnergy(ShadowEraCard card) { //happens before on used shadow energy
	}

	public virtual void OnExitCombat(ShadowEraCard attacker, ShadowEraCard target) {
	}

	public virtual bool CheckShouldExhaustAfterAttack(ShadowEraCard check) {
		return true;
	}

	public virtual bool CheckCanGenerateShadowEnergy(ShadowEraCard check) {
		return true;
	}

	public virtual bool CheckIsProtector(ShadowEraCard checkCard) {
		return false;
	}

	public virtual bool CheckIsDefender(ShadowEraCard checkCard, ShadowEraCard attacker) {
		return false;
	}

	public virtual bool CheckCanUseDefender(ShadowEraCard check) {
		return true;
	}

	public virtual bool CheckCanItemBeDestroyed(ShadowEraCard card) {
		return true;
	}

	public virtual bool ArmorCanReduceWeaponDamage() {
		return true;
	}

	public virtual bool AllyAndArmorAbilitiesCanReduceDamage() {
		return true;
	}

	public virtual void OnCardCast(ShadowEraCard card) {
	}

	public virtual void OnCardAbility(ShadowEraCard card) {
	}

	public virtual bool CanBeFrozen() {
		return true;
	}

	public virtual bool CanBeDisabled() {
		return true;
	}

	/// <summary>
	/// Unlike the neighbouring hooks, this returns the amount unchanged rather than 0, so the
	/// default leaves healing as is.
	/// </summary>
	public virtual int GetHealingReduced(ShadowEraCard check, int dmg) {
		return dmg;
	}

	public virtual void OnSacrifice(ShadowEraCard card) {
	}

	public virtual bool CheckCanBeAblazed(ShadowEraCard check) {
		return true;
	}

	public virtual void OnHealed(ShadowEraCard card, ShadowEraCard source, int amount) {
	}

	/// <summary>
	/// False when the own hero already carries a card with parent's number and set.
	/// </summary>
	public bool CanCastAttachmentOnHero() {
		ShadowEraCard hero = GameModel.GetHero ();
		for (int a = 0; a < hero.attachedCards.Count; a++) {
			if (hero.attachedCards[a].IsCardNumber(parent.cardNumber, parent.cardSet)) {
				return false;
			}
		}
		return true;
	}

	public virtual void OnHandChanged(int side) {
	}

	public virtual void OnDiscardFromHand(int side) {
	}

	public virtual void OnDiscardFromDeck(int side) {
	}

	public virtual void AfterDiscardedFromAnywhere() {
	}

	public virtual bool CanBePoisoned() {
		return true;
	}

	public virtual bool CanBeDamagedByShard() {
		return true;
	}

	public virtual void OnBeforeCardCast(ShadowEraCard card, bool isAbility) { //e.g. wall of force
	}

	public virtual void OnCardDetached(ShadowEraCard attachedTo, ShadowEraCard removed, bool dontKill) {
	}

	public virtual bool CheckCanSupportAbilitiesPreventAttack(ShadowEraCard check) {
		return true;
	}

	/// <summary>
	/// Refuses in two cases: a Steadfast card that is among the allies, and a return where the side
	/// losing the card is not its original owner and that owner's hand is already at maximum. For
	/// example, a side-1 card taken from side 0 with the owner holding 7 of 7 cards cannot return.
	/// </summary>
	public bool CanReturnToOwnersHand(ShadowEraCard card, int sideThatWillLoseACard) {
		if (GameModel.CheckHasSteadfast(card) && GameModel.AlliesContains(card)) {
			return false;
		}
		if (sideThatWillLoseACard != card.originalOwner && GameModel.HandCount(card.originalOwner) == GameModel.MaxHandSize(card.originalOwner)) {
			return false;
		}
		return true;
	}

	public virtual void OnCardReset(ShadowEraCard card) {
	}

	/// <summary>
	/// The attack and health maximum hooks default to 999 as a ceiling that does not limit play.
	/// </summary>
	public virtual int GetMaxAttack(ShadowEraCard card) {
		return 999;
	}

	public virtual bool CanBeCanceled() {
		return true;
	}

	public virtual int GetHealthValueChange(ShadowEraCard card) {
		return 0;
	}

	public virtual int GetMaxHealth(ShadowEraCard card) {
		return 999;
	}

	public virtual void OnEnterGraveyard(ShadowEraCard card) {
	}

	public virtual bool OnCanceled() {
		return true;
	}

	public virtual bool ShowDoneInsteadOfCancel() {
		return false;
	}

	public virtual bool CheckHasStealth(ShadowEraCard check) {
		return false;
	}

	/// <summary>
	/// True when any card attached to parent matches that one number in the Prophecies set.
	/// </summary>
	public virtual bool IsImmuneToShadowAbilities() {
		for (int i = 0; i < parent.attachedCards.Count; i++) {
			if (parent.attachedCards[i].IsCardNumber (119, CardSet.Prophecies)) { //Troll Hide
				return true;
			}
		}
		return false;
	}

	public virtual bool CheckCanReturnToHand(ShadowEraCard check) {
		return true;
	}

	/// <summary>
	/// Each value maps one to one onto the Check* method of the same name through CallbackCheck.
	/// </summary>
	public enum CallbackCheckEnum {
		CheckCanUseHaste,
		CheckCanUseAmbush,
		CheckCanUsePassiveAbilities,
		CheckCanUseAbilities,
		CheckCanGenerateShadowEnergy,
		CheckCanUseProtector,
		CheckImmuneToEnemyAttachments,
		CheckCanUseStealth,
		CheckCanReturnToHand,
		CheckCanUseHidden,
		CheckHasSteadfast,
		CheckShouldExhaustAfterAttack,
		CheckCanUseDefender,
		CheckCanItemBeDestroyed,
		CheckCanBeAblazed,
		CheckCanSupportAbilitiesPreventAttack,
		CheckHasStealth,
		CheckIsDefender,
		CheckIsProtector,
		CheckHasAmbush,
	};

	public enum CallbackOnEnum {
		OnAttackBy,
		OnAttackDamage,
		OnDestroyed,
		OnCardReset,
		OnUsedShadowEnergy,
		OnEnterCombat,
		OnExitCombat,
		OnTargeted,
		OnGainedShadowEnergy,
		OnCardCast,
		OnCardAbility,
		OnSacrifice,
		OnHealed,
		OnAllyLeftTheBoard,
		OnTopOfDeckChanged,
		OnHandChanged,
		OnDiscardFromHand,
		OnDiscardFromDeck,
		OnBeforeCardCast,
		OnCardDetached,
		OnEnterGraveyard
	};

	/// <summary>
	/// Lets code hold a check as an enum value and run it on any card. CheckIsDefender takes its
	/// second argument from gameData.attacker; an unlisted value logs an error and answers false.
	/// </summary>
	public bool CallbackCheck(CallbackCheckEnum method, ShadowEraCard check) {
		switch(method) {
		case CallbackCheckEnum.CheckCanBeAblazed: return CheckCanBeAblazed(check);
		case CallbackCheckEnum.CheckCanGenerateShadowEnergy: return CheckCanGenerateShadowEnergy(check);
		case CallbackCheckEnum.CheckCanItemBeDestroyed: return CheckCanItemBeDestroyed(check);
		case CallbackCheckEnum.CheckCanReturnToHand: return CheckCanReturnToHand(check);
		case CallbackCheckEnum.CheckCanSupportAbilitiesPreventAttack: return CheckCanSupportAbilitiesPreventAttack(check);
		case CallbackCheckEnum.CheckCanUseAbilities: return CheckCanUseAbilities(check);
		case CallbackCheckEnum.CheckCanUseAmbush: return CheckCanUseAmbush(check);
		case CallbackCheckEnum.CheckCanUseDefender: return CheckCanUseDefender(check);
		case CallbackCheckEnum.CheckCanUseHaste: return CheckCanUseHaste(check);
		case CallbackCheckEnum.CheckCanUseHidden: return CheckCanUseHidden(check);
		case CallbackCheckEnum.CheckCanUsePassiveAbilities: return CheckCanUsePassiveAbilities(check);
		case CallbackCheckEnum.CheckCanUseProtector: return CheckCanUseProtector(check);
		case CallbackCheckEnum.CheckCanUseStealth: return CheckCanUseStealth(check);
		case CallbackCheckEnum.CheckHasSteadfast: return CheckHasSteadfast(check);
		case CallbackCheckEnum.CheckImmuneToEnemyAttachments: return CheckImmuneToEnemyAttachments(check);
		case CallbackCheckEnum.CheckShouldExhaustAfterAttack: return CheckShouldExhaustAfterAttack(check);
		case CallbackCheckEnum.CheckHasStealth: return CheckHasStealth(check);
		case CallbackCheckEnum.CheckIsDefender: return CheckIsDefender(check, GameModel.gameData.attacker);
		case CallbackCheckEnum.CheckIsProtector: return CheckIsProtector(check);
		case CallbackCheckEnum.CheckHasAmbush: return CheckHasAmbush(check);
		default:Debug.LogError("Error: unknown CallbackCheck: " + method);
			return false;
		}
	}


	/// <summary>
	/// Parameters are positional and cast directly, so the array must match the hook. For example,
	/// OnHealed needs [target, source, int amount]; a wrong type throws InvalidCastException and a
	/// short array throws IndexOutOfRangeException.
	/// </summary>
	public void CallbackOn(CallbackOnEnum method, object[] param) {
		switch(method) {
		case CallbackOnEnum.OnAttackBy: OnAttackBy((ShadowEraCard)param[0], (ShadowEraCard)param[1]); return;
		case CallbackOnEnum.OnAttackDamage: OnAttackDamage((ShadowEraCard)param[0], (ShadowEraCard)param[1]); return;
		case CallbackOnEnum.OnDestroyed: OnDestroyed((ShadowEraCard)param[0]); return;
		case CallbackOnEnum.OnCardReset: OnCardReset((ShadowEraCard)param[0]); return;
		case CallbackOnEnum.OnUsedShadowEnergy: OnUsedShadowEnergy((ShadowEraCard)param[0]); return;
		case CallbackOnEnum.OnEnterCombat: OnEnterCombat((ShadowEraCard)param[0], (ShadowEraCard)param[1]); return;
		case CallbackOnEnum.OnExitCombat: OnExitCombat((ShadowEraCard)param[0], (ShadowEraCard)param[1]); return;
		case CallbackOnEnum.OnTargeted: OnTargeted((ShadowEraCard)param[0], (ShadowEraCard)param[1]); return;
		case CallbackOnEnum.OnGainedShadowEnergy: OnGainedShadowEnergy((ShadowEraCard)param[0]); return;
		case CallbackOnEnum.OnCardCast: OnCardCast((ShadowEraCard)param[0]); return;
		case CallbackOnEnum.OnCardAbility: OnCardAbility((ShadowEraCard)param[0]); return;
		case CallbackOnEnum.OnSacrifice: OnSacrifice((ShadowEraCard)param[0]); return;
		case CallbackOnEnum.OnHealed: OnHealed((ShadowEraCard)param[0], (ShadowEraCard)param[1], (int)param[2]); return;
		case CallbackOnEnum.OnAllyLeftTheBoard: OnAllyLeftTheBoard((int)param[0]); return;
		case CallbackOnEnum.OnTopOfDeckChanged: OnTopOfDeckChanged((int)param[0]); return;
		case CallbackOnEnum.OnHandChanged: OnHandChanged((int)param[0]); return;
		case CallbackOnEnum.OnDiscardFromHand: OnDiscardFromHand((int)param[0]); return;
		case CallbackOnEnum.OnDiscardFromDeck: OnDiscardFromDeck((int)param[0]); return;
		case CallbackOnEnum.OnBeforeCardCast: OnBeforeCardCast((ShadowEraCard)param[0], (bool)param[1]); return;
		case CallbackOnEnum.OnCardDetached: OnCardDetached((ShadowEraCard)param[0], (ShadowEraCard)param[1], (bool)param[2]); return;
		case CallbackOnEnum.OnEnterGraveyard: OnEnterGraveyard((ShadowEraCard)param[0]); return;
		// An unlisted event logs an error and is otherwise ignored.
		default:Debug.LogError("Error: unknown CallbackOn: " + method);
			return;
		}
	}
}
