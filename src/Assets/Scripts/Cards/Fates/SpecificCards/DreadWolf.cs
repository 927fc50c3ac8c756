/*
 * Defines a Valnotec ally's stats and two passive effects: when it is summoned without a
 * particular Fates card attached, it benefits from haste, and each time it deals attack damage its
 * base attack grows by one.
 */
using UnityEngine;

public class DreadWolf : SpecificCard
{	
	public DreadWolf() {}

	public override void Init ()
	{
		parent.cardName = "Dread Wolf";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		
		parent.castCost = 3;
		
		parent.attack = 1;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Claw;
	}
	
	public override void OnSummoned (ShadowEraCard card)
	{
		if(card != parent)
			return;
		
		// Any attached card with number 89 from the Fates set stops the haste bonus.
		for(int i = 0; i < parent.attachedCards.Count; i++)
		{
			if(parent.attachedCards[i].cardNumber == 89
			   && parent.attachedCards[i].cardSet == CardSet.Fates)
			{
				return;
			}
		}
		
		parent.BenefitFromHaste (0);
	}
	
	public override void OnAttackDamage (ShadowEraCard attacker, ShadowEraCard target)
	{
		if(GameModel.CheckCanUsePassiveAbilities (parent) == false)
			return;
		
		if(attacker == parent)
			parent.GainBaseAttack (1);
	}
}
