/*
 * Armor item that raises its own defense for the current turn and removes the raise at the next
 * turn start. defenseGainedThisTurn holds the running total that is subtracted.
 */
using UnityEngine;

public class CloakOfPhasingCard : SpecificCard {

	int defenseGainedThisTurn;

	public CloakOfPhasingCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Cloak of Phasing";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Mage | UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.durability = 3;
		parent.defense = 1;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		return true;
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override int NumberOfAbilityTargets() {
		return 0;
	}
		
	public override void OnCardCast(ShadowEraCard check)
	{
		if (GameModel.CurSide() != parent.ownerSide) {
			return;
		}

		// Counts only cards usable by Mage or Hunter, cast on the owner's turn, that are not
		// Weapon or Armor themselves. Each such card adds 1 defense.
		if ((check.usableBy & UsableBy.Mage) == 0 && (check.usableBy & UsableBy.Hunter) == 0) {
			return;
		}

		if (check.cardSubType == CardSubTypeEnum.Weapon || check.cardSubType == CardSubTypeEnum.Armor) {
			return;
		}

		defenseGainedThisTurn++;
		parent.SetDefense(parent.defense + 1);
	}
	
	public override void OnUseAbility() {
		defenseGainedThisTurn += 3;
		parent.SetDefense(parent.defense + 3);
	}
	
	public override void OnTurnStart() {
		// Example: two qualifying casts plus one ability use give +5, so this subtracts 5 and
		// resets the total to 0.
		parent.SetDefense(parent.defense - defenseGainedThisTurn);
		defenseGainedThisTurn = 0;
	}

}
