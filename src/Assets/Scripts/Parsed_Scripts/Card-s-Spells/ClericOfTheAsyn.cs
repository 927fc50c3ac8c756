/*
 * Ally card that gains 1 base attack and 1 health when the item or ability it most recently saw
 * targeted is destroyed. OnTargeted records that item or ability and the card that targeted it,
 * OnTurnEnd forgets both, and OnDestroyed compares each destroyed card against the record. An item
 * destroyed without being targeted first gives no bonus.
 */
using UnityEngine;

public class ClericOfTheAsyn : SpecificCard {

	ShadowEraCard lastTargetedItemOrAbility;
	ShadowEraCard lastTargeter;

	public ClericOfTheAsyn ()
	{}

	public override void Init ()
	{
		parent.cardName = "Cleric of the Asyn";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Ravager;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 4;
	}

	public override void OnTargeted (ShadowEraCard targeter, ShadowEraCard target)
	{
		if (target.cardType == CardTypeEnum.Item || target.cardType == CardTypeEnum.Ability)
		{
			lastTargetedItemOrAbility = target;
			lastTargeter = targeter;
		}
		else if (lastTargeter != targeter)
		{
			lastTargetedItemOrAbility = null;
			lastTargeter = null;
		}
	}

	public override void OnTurnEnd ()
	{
		lastTargetedItemOrAbility = null;
		lastTargeter = null;
	}

	public override void OnDestroyed (ShadowEraCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
			return;

		if (card.cardType != CardTypeEnum.Item && card.cardType != CardTypeEnum.Ability)
			return;

		// Only the single most recently targeted item or ability can trigger the bonus.
		if (lastTargetedItemOrAbility != card)
			return;

		parent.GainBaseAttack(1);
		parent.GainHealth(1);
	}
}
