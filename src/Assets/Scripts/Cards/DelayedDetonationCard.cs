/*
 * A support ability card that stays in play as an item, counts its OnTurnStart calls, and deals 99
 * damage to itself on the third call. While it is in play, it reduces non-combat damage by 2 for
 * allies on its owner's side that have stealth.
 */
using UnityEngine;
using SharpUnit;

public class DelayedDetonationCard : SpecificCard
{
	private int turnCount;

	public DelayedDetonationCard() : base(){}

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 4;
	}

	public override bool CanCast ()
	{		
		return CanCastOnlyOneItem();
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override void OnTurnStart()
	{
		turnCount++;
		
		// turnCount is never reset, so only the third call matches; later calls reach 4, 5 and so
		// on and do nothing.
		if(turnCount == 3)
		{
			parent.Damage(99);
		}
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		// Each early return of 0 rules out one case: another side, a non-ally, combat damage, or
		// no stealth.
		if(check.ownerSide != parent.ownerSide)
			return 0;

		if(check.cardType != CardTypeEnum.Ally)
			return 0;

		if(isCombatDamage)
			return 0;

		if(!GameModel.CheckHasStealth(check))
			return 0;

		return 2;
	}
}
