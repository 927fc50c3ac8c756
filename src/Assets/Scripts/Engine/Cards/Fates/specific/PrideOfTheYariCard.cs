/*
 * Armor item whose ability gives a Yari ally haste through BenefitFromHaste(0). It is usable only
 * while the owner has at least one ally and no fewer enemy allies than own allies.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrideOfTheYariCard : SpecificCard {
	
	ShadowEraCard usedOn;

	public PrideOfTheYariCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Pride of the Yari";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.durability = 5;
		parent.defense = 2;
		parent.usesDurability = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		// Example: 2 own allies against 2 enemy allies passes, while 3 against 2 fails. The Yari
		// subtype is checked only in GetAbilityTargets.
		return (GameModel.AlliesCount() >= 1 && !(GameModel.EnemyAlliesCount() < GameModel.AlliesCount()));
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
		
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard check = GameModel.GetAlly(i);
			if (check.cardSubType == CardSubTypeEnum.Yari) {
				result.Add(check);
			}
		}
		return result;
	}
	
	public override void OnUseAbility() {
		usedOn = targets[0];
		usedOn.BenefitFromHaste(0);
		parent.DecreaseDurability();
	}

	public override void OnCardReset (ShadowEraCard card)
	{
		if (card == usedOn) {
			usedOn = null;
		}
	}

}
