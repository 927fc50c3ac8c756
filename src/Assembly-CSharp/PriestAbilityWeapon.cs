/*
 * An epic priest weapon with a free ability that deals 2 magic damage to one enemy ally. The
 * ability is available only after the hero has attacked this turn. Targets come from
 * GetTargets_EnemyAllies.
 */
using UnityEngine;
using System.Collections.Generic;

public class PriestAbilityWeapon: SpecificCard
{
    public PriestAbilityWeapon()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 6;
        parent.attack = 2;
        parent.durability = 4;
        parent.usesShadowEnergy = true;
    }

    public override bool CanUseAbility()
    {
        // Two things are both required: a hero attack this turn, and at least one enemy ally to
        // target.
        if( ! GameModel.gameData.heroAttackedThisTurn) return false;
        if( GetAbilityTargets().Count == 0 ) return false;

        return true;
    }

    public override int AbilityCost()
    {
        return 0;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override void OnUseAbility()
    {
        // The owner's hero, not the weapon, is credited as the source of the damage.
        targets[0].Damage( 2, 0, GameModel.GetHero(parent), false, false, AttackTypeEnum.Magic );
    }
}
