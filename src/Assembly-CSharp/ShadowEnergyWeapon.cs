/*
 * A rare elemental weapon. Whenever its owner's hero deals more than zero combat damage, both
 * heroes gain one shadow energy.
 */
using UnityEngine;

public class ShadowEnergyWeapon: SpecificCard
{
    public ShadowEnergyWeapon()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 6;
        parent.attack = 2;
        parent.durability = 4;
    }

    public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di )
    {
        if( di.source == GameModel.GetHero(parent) && di.isCombatDamage && di.damage > 0 )
        {
            // GetHero() and GetEnemyHero() are called without arguments, so GameModel picks the
            // pair. Both heroes receive the +1.
            GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + 1);
            GameModel.GetEnemyHero().SetShadowEnergy(GameModel.GetEnemyHero().shadowEnergy + 1);
        }
    }
}
