/*
 * Armor item that heals its owner's hero by 1 at each turn start. Its ability heals a wounded hero
 * or ally by 4 and then destroys the robe itself with 99 damage. It uses shadow energy instead of
 * durability.
 */
using UnityEngine;
using System.Collections.Generic;

public class RobesOfMendingCard : SpecificCard {

	public RobesOfMendingCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Robes of Mending";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 5;
		parent.defense = 1;
		parent.durability = 5;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}
	
	public override int AbilityCost() {
		return 2;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
		
	public override void StartTargeting() {
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		// The own hero comes first in the list, followed by allies. Each is included only when
		// below max health.
		ShadowEraCard check = GameModel.GetHero();
		if (check.curHealth < check.maxHealth) {
			result.Add(check);
		}
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			check = GameModel.GetAlly(i);
			if (check.curHealth < check.maxHealth) {
				result.Add(check);
			}
		}
		return result;
	}
	
	public override void OnUseAbility() {
		targets[0].Heal(4, parent);
		// Heal uses parent as its source before parent takes the 99 damage.
		parent.Damage(99);
	}
	
	public override void OnTurnStart() {
		GameModel.GetHero(parent.ownerSide).Heal(1, parent);
	}

}
