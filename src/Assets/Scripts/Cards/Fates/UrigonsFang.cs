/*
 * Mage artifact paid for with shadow energy that has two effects. Its ability, at cost 2, deals 1
 * ice damage to an enemy ally and freezes it for 1. Its passive freezes an ally for 1 when the
 * owner's hero deals it combat damage that it survives.
 */
using System.Collections.Generic;
using SharpUnit;


public class UrigonsFang : SpecificCard {

	public override void Init () {
        parent.cardName = "Urigon's Fang";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType  = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.usesShadowEnergy = true;
		parent.castCost = 3;
	}

	public override int AbilityCost ()
	{
		return 2;
	}

	public override bool CanUseAbility ()
	{
		return (GetAbilityTargets().Count > 0);
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override List<ShadowEraCard> GetAbilityTargets ()
	{
		return GetTargets_EnemyAllies();
	}

    public override void OnUseAbility()
    {
        DoEffect ("sfx/IceShardEladwen", targets[0], 5.0f);
        targets[0].Damage(1, 4.0f, parent, false, false, AttackTypeEnum.Ice);
        targets[0].Freeze(1);
    }

	public override void OnDamage (ShadowEraCard damagedCard, DamageInfo di)
	{
		if (di.source != GameModel.GetHero (parent.ownerSide))
			return;
		if (!di.isCombatDamage)
			return;
		if (di.damage == 0)
			return;
		// Damage equal to or above current health is lethal, so only survivors are frozen: 2
		// damage to an ally with 3 health freezes it.
		if (di.damage >= damagedCard.curHealth)
			return;
		if (damagedCard.cardType != CardTypeEnum.Ally)
			return;

		damagedCard.Freeze (1);
	}
}
