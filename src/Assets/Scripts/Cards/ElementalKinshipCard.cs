/*
 * An Elemental ally that gets +1 attack and costs 1 less to summon while any other living
 * Elemental ally is on its owner's side. Both modifiers use the same scan of the owner's allies.
 * OnSummoned and OnDestroyed (the latter only for cards on the owner's side) call UpdateAttack, so
 * the attack bonus is recomputed when allies arrive or leave.
 */
using UnityEngine;
using SharpUnit;

public class ElementalKinshipCard : SpecificCard
{
	public ElementalKinshipCard() : base(){}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override void OnSummoned(ShadowEraCard card)
	{
		parent.UpdateAttack();
	}
	
	public override void OnDestroyed(ShadowEraCard card)
	{
		if(card.ownerSide != parent.ownerSide)
			return;
		
		parent.UpdateAttack();
	}
	
	public override int GetSummoningCostIncrease(ShadowEraCard card)
	{
		if(card != parent)
			return 0;
		
		// The scan returns at the first match, so several other Elementals still give only -1.
		for(int i=0;i<GameModel.AlliesCount(parent.ownerSide);i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if(ally.curHealth>0)
			if(ally.usableBy == UsableBy.Elemental)
			if(ally != parent)
			{
				// Only the cost change for this card itself is affected, because other cards
				// returned 0 above.
				return -1;
			}
		}
		
		return 0;
	}
	
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		// Unlike the cost cut, the attack bonus is switched off when passive abilities cannot be
		// used.
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
			return 0;
		
		if(card != parent)
			return 0;
		
		for(int i=0;i<GameModel.AlliesCount(parent.ownerSide);i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if(ally.curHealth>0)
			if(ally.usableBy == UsableBy.Elemental)
			if(ally != parent)
			{
				return 1;
			}
		}
		
		return 0;
	}
}
