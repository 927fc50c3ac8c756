/*
 * Shadow-energy weapon whose 1-cost ability deals 99 damage to one enemy Ally. It can be used only
 * while the enemy side has three or more Allies.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpiritShurikenCard : SpecificCard {
	public SpiritShurikenCard() {}
	public override void Init() {
		parent.cardName = "Spirit Shuriken";
		parent.rarity = RarityEnum.Epic;		
		parent.usableBy = (UsableBy)(UsableBy.Mage | UsableBy.Rogue);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
		parent.usesShadowEnergy = true;
	}
	
    public override int AbilityCost() {
        return 1;
    }
    public override int NumberOfAbilityTargets() {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets() {
        return GetTargets_EnemyAllies();
    }
    public override bool CanUseAbility() {
        // Counts every enemy ally, not just targetable ones: with 3 on the enemy side the ability
        // opens, and with 2 it stays closed.
        if (GameModel.EnemyAlliesCount() >= 3) {
            return true;
        }
        return false;
    }
    public override void OnUseAbility() {
        // Only the first chosen target is hit, with the current hero passed as the damage source.
        targets[0].Damage(99,1f,GameModel.GetHero());
    }
}
