/*
 * Defines a rare Shadow ally with 6 attack and 6 health. OnDestroyed acts only when this card
 * itself is destroyed; if its passive abilities can be used, it deals 2 damage to the hero that
 * GameModel.GetHero(parent) returns.
 */
using UnityEngine;

public class DeathDamageHeroCard : SpecificCard {

	public DeathDamageHeroCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 6;
		parent.maxHealth = 6;
	}

	public override void OnDestroyed(ShadowEraCard card)
	{
		if (card != parent) {
			return;
		}

		// check can use
		if (!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}

		// deal damage
		GameModel.GetHero(parent).Damage(2, 0f, parent);
	}
}
