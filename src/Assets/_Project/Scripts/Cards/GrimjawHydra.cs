/*
 * Defines a claw ally that reacts to damage that leaves the damaged card with health remaining,
 * while its passives work. When the ally itself is hit, it gains 2 base attack. When it hits
 * another ally, that ally is added to alliesThatLosePassives, and CheckCanUsePassiveAbilities
 * answers false for the allies in that list until OnTurnStart empties it.
 */
using System;
using System.Collections.Generic;

public class GrimjawHydra : SpecificCard
{
	List<ShadowEraCard> alliesThatLosePassives = new List<ShadowEraCard>();
	
	public GrimjawHydra()
	{
	}
	public override void Init()
	{
		parent.cardName = "Grimjaw Hydra";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 6;
	}
	
	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if(!(GameModel.CheckCanUsePassiveAbilities(parent)))
		{
			return;
		}
		if(di.damageType == AttackTypeEnum.HealthReduction)
		{
			return;
		}
		// Damage that equals or exceeds the current health, such as 4 against 4, triggers nothing.
		if(di.damage >= damagedCard.curHealth)
		{
			return;
		}
		if(damagedCard == parent) //were the one taking damage
		{
			parent.GainBaseAttack(2);
			parent.UpdateAttack();
		}
		else if(damagedCard.cardType == CardTypeEnum.Ally && di.source == parent)
		{
			alliesThatLosePassives.Add(damagedCard);
		}
	}
	
	public override bool CheckCanUsePassiveAbilities(ShadowEraCard check)
	{
		if(check.cardType != CardTypeEnum.Ally)
		{
			return true;
		}
		if(!(alliesThatLosePassives.Contains(check)))
		{
			return true;
		}
		return false;
	}
	
	public override void OnTurnStart()
	{
		alliesThatLosePassives.Clear();
	}
	
}
