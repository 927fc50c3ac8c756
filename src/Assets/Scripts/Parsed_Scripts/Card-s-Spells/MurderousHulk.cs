/*
 * Ally whose 1-cost ability needs no target. It finds the enemy ally with the lowest current
 * health and deals damage equal to this card's attack to it.
 */
using UnityEngine;

public class MurderousHulk : SpecificCard {
		
	public MurderousHulk ()
	{}
	
	public override void Init ()
	{
		parent.cardName = "Murderous Hulk";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Ravager;
		
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 6;
	}

	public override int AbilityCost ()
	{
		return 1;
	}

	public override bool CanUseAbility ()
	{
		return true;
	}

	public override int NumberOfAbilityTargets ()
	{
		return 0;
	}

	public override void OnUseAbility ()
	{
		ShadowEraCard target = null;
		int lowestHealth = 999;

		for (int i=0; i<GameModel.EnemyAlliesCount(); i++)
		{
			ShadowEraCard e = GameModel.GetEnemyAlly(i);

			// The strict less-than keeps the first ally found on a tie: with healths 3, 1, 1, the
			// first ally at 1 is hit. With no enemy allies, target stays null and nothing happens.
			if (e.curHealth < lowestHealth)
			{
				target = e;
				lowestHealth = e.curHealth;
			}
		}

		if (target != null)
		{
			target.Damage(parent.attack, 0, parent);
		}
	}
}
