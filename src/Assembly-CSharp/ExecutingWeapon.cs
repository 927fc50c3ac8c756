/*
 * An epic warrior weapon that finishes off a damaged ally. It fires when its hero, while
 * attacking, deals combat damage to an ally with a cast cost of 5 or more, and adds another 99
 * damage. OnCast equips it and marks it as unable to gain bonuses.
 */
using UnityEngine;

public class ExecutingWeapon: SpecificCard
{
    public ExecutingWeapon()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 6;
        parent.attack = 1;
        parent.durability = 3;
    }

    public override void OnCast()
    {
        GameModel.AddItem( parent );
        parent.canGainBonus = false;
    }

    public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di )
    {
        // All five checks must pass. The hero must be the attacker, so return damage while an ally
        // attacks the hero does not trigger this.
        if( di.source != GameModel.GetHero(parent) ) return;
        if( !di.isCombatDamage ) return;
        if( damagedCard.cardType != CardTypeEnum.Ally ) return;
        if( damagedCard.castCost < 5 ) return;
        if( GameModel.gameData.attacker != GameModel.GetHero(parent) ) return;

        damagedCard.Damage( 99, 0, GameModel.GetHero(parent) );
    }
}
