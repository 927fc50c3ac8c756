/*
 * Valnotec ally that lets its owner view the enemy hand while abilityActive is set and its passive
 * abilities can be used. The flag is set when the card is summoned on its owner's turn, set at
 * each turn start and cleared at each turn end. A card summoned on the other side's turn therefore
 * waits for the next turn start.
 */
using UnityEngine;

public class ValnotecScout : SpecificCard {

	bool abilityActive;

	public ValnotecScout ()
	{}

	public override void Init ()
	{
		parent.cardName = "Valnotec Scout";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override void OnSummoned (ShadowEraCard card)
	{
		if (card != parent)
			return;

		if (GameModel.CurSide() == card.ownerSide)
		{
			abilityActive = true;
		}
		else
		{
			abilityActive = false;
		}
	}

	public override bool CanViewEnemyHand (int checkSide)
	{
		if (GameModel.CheckCanUsePassiveAbilities(parent))
		{
			// Only a request for the owner's own side is granted.
			if (abilityActive && checkSide == parent.ownerSide)
			{
				return true;
			}
		}

		return false;
	}

	public override void OnTurnStart ()
	{
		abilityActive = true;
	}

	public override void OnTurnEnd ()
	{
		abilityActive = false;
	}
}
