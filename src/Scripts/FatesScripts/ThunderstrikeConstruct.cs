/*
 * Defines an ally with a two-step cast. First, the cast takes one enemy ally target and gives it
 * -2 health. The construct is then queued as the clicked card so its free ability can target
 * another friendly Homunculus, which gets +2 attack. partOneDone switches StartTargeting's camera
 * from the enemy side to the player side. usedOn holds the buffed ally for GetAttackValueChange,
 * and OnTurnEnd clears both.
 */
using System.Collections.Generic;

public class ThunderstrikeConstruct : SpecificCard {
	private ShadowEraCard usedOn;
	private bool partOneDone;

	public ThunderstrikeConstruct() {}

	public override void Init() {
		parent.cardName = "Thunderstrike Construct";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Electric;
	}

	public override int NumberOfTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_EnemyAllies();
	}

	public override void StartTargeting() {
		// Clears the enemy ally picked in the first step so it does not carry into the second.
		targets.Clear();
		MoveToCastPosition();
		if(!partOneDone) MoveCameraToEnemy();
		else MoveCameraToPlayer();
	}

	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}

	public override void OnCast() {
		GameModel.AddAlly(parent);
		// While simulating, only the ally is added; there is no health loss and no click queueing.
		if(GameModel.isSimulating) return;
		if(targets.Count > 0) {
			targets[0].GainHealth(-2, GameModel.GetHero());
			// If a click is already queued, the construct goes to prevClickedCard rather than
			// overwriting the queued card.
			if(GameController.queuedClickedCard != null) GameController.prevClickedCard = parent;
			else GameController.queuedClickedCard = parent;
			partOneDone = true;
		}
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override int AbilityCost() {
		return 0;
	}

	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> toReturn = new List<ShadowEraCard>();
		for(int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard alliedAlly = GameModel.GetAlly(i);
			if(alliedAlly.cardSubType == CardSubTypeEnum.Homunculus && alliedAlly != parent) toReturn.Add(alliedAlly);
		}
		return toReturn;
	}

	public override bool CanUseAbility() {
		// Requires a queued clicked card, which OnCast sets up, and at least one other Homunculus.
		return GameController.queuedClickedCard != null && GetAbilityTargets().Count > 0;
	}

	public override void OnUseAbility() {
		if(targets.Count > 0) {
			usedOn = targets[0];
			// Recomputes the target's attack now that usedOn matches it, which adds 2.
			usedOn.UpdateAttack();
		}
		// The ability is left unexhausted after use.
		parent.SetAbilityExhausted(false);
	}

	public override void OnTurnEnd() {
		usedOn = null;
		partOneDone = false;
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if(usedOn != card) return 0; 
		return 2;
	}

	public override void OnCardReset(ShadowEraCard card) {
		// A reset card loses the +2 because usedOn stops matching it.
		if(card == usedOn) usedOn = null;
	}
}
