/*
 * Defines a rare Valnotec Shadow ally with a claw attack. When this card deals attack damage and
 * its passive abilities can be used, its owner's side draws a card.
 */
using UnityEngine;

public class DrawOnAttackCard : SpecificCard {

	public DrawOnAttackCard() {}

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
	{
		// can I use this?
		if (!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}

		// Only attacks made by this card cause a draw, and the draw goes to the side in
		// parent.ownerSide.
		if (attacker == parent) {
			GameModel.Draw (parent.ownerSide);
		}
	}
}
