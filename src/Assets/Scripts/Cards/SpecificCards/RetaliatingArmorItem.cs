/*
 * Armor item that deals 1 electric damage back to any card attacking its owner's hero. If that
 * damage leaves the attacker no longer in play and alive, it aborts the combat.
 */
using UnityEngine;

public class RetaliatingArmorItem : SpecificCard
{
	public RetaliatingArmorItem ()
	{
	}
	
	public override void Init ()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.MonstersOrUndead;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.defense = 2;
		parent.durability = 4;
	}

	public override float AI_ActionScore ()
	{
		return AI_ActionScoreHeroItem ();
	}
	
	public override void OnAttackBy(ShadowEraCard attacker, ShadowEraCard target)
	{
		if(target == GameModel.GetHero(parent))
		{
			
			attacker.Damage(1, 0.1f, target, 
						false, false, AttackTypeEnum.Electric);
			
			if(!GameModel.StillInPlayAndAlive(attacker))
			{
				// Stops the rest of the exchange, so an attacker killed here deals no damage to
				// the hero.
				GameModel.gameData.abortCombat = true;
			}
			
		}
	}
	
}
