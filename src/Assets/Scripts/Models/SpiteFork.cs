/*
 * Defines a rare weapon whose OnSummoned hook freezes any ally summoned for the first time, with
 * no side check.
 */
using UnityEngine;

public class FreezeSummonedAlliesWeapon : SpecificCard {
	public FreezeSummonedAlliesWeapon() {}
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)80;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
	}

	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}

	public override void OnSummoned(ShadowEraCard card) {
		// Allies already marked summonedAlready are not frozen again.
		if (card.cardType == CardTypeEnum.Ally && !card.summonedAlready) {
			card.Freeze(2.0f);
		}
	}

}
