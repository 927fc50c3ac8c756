/*
 * Ally, one per play, that enters play on cast and immediately attacks the enemy ally with the
 * lowest current health, if both sides allow the attack.
 */
using UnityEngine;

public class Riphide : SpecificCard
{	
	public Riphide() {}

	public override void Init ()
	{
		parent.cardName = "Riphide";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Valnotec;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		
		parent.castCost = 7;
		
		parent.attack = 5;
		parent.maxHealth = 6;
		parent.attackType = AttackTypeEnum.Claw;
	}
	
	public override bool CanCast ()
	{
		return CanCastOnlyOneAlly ();
	}
	
	public override void OnCast ()
	{
		ShadowEraCard weakest = null;
		// The first enemy ally with under 999 health replaces this start value. Strict < keeps the
		// earliest of equal healths: healths 3, 2, 2 pick the second ally.
		int weakestDefense = 999;
		
		GameModel.AddAlly (parent);
		
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			ShadowEraCard ally = GameModel.GetEnemyAlly (i);
			
			if(ally.curHealth < weakestDefense)
			{
				weakest = ally;
				weakestDefense = ally.curHealth;
			}
		}
		
		if(weakest != null && parent.CanAttack (false)
		   && weakest.CanBeAttackedBy (parent, false))
			GameModel.Attack (parent, weakest, false);
	}
}
