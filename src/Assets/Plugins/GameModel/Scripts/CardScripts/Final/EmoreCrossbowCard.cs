/*
 * Bow weapon that, as combat begins, deals 1 fire damage to whichever Ally is fighting its hero
 * and sets it on fire, whether the hero attacks or defends.
 */
using UnityEngine;

public class EmoreCrossbowCard : SpecificCard {
	public EmoreCrossbowCard() {}
	public override void Init() {
		parent.cardName = "Emore Crossbow";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.attackType = AttackTypeEnum.Bow;
		parent.castCost = 7;
		parent.attack = 2;
		parent.durability = 4;
	}
	
    public override void OnEnterCombat(ShadowEraCard attacker, ShadowEraCard target) {
		ShadowEraCard hero = GameModel.GetHero(parent.ownerSide);
		
		// At most one branch runs per combat; a hero-against-hero fight matches neither and does
		// nothing.
		if (attacker==hero && target.cardType==CardTypeEnum.Ally) {
			target.Damage(1,0.5f,hero,false,false,AttackTypeEnum.Fire);
			target.SetOnFire(hero);
			return;
		}
		if (target==hero && attacker.cardType==CardTypeEnum.Ally) {
			attacker.Damage(1,0.5f,hero,false,false,AttackTypeEnum.Fire);
			attacker.SetOnFire(hero);
			return;
		}
    }
}
