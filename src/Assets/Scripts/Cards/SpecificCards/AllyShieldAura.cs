/*
 * Armor item that sets its stats in Init and lowers non-combat damage taken by allies on its
 * owner's side.
 */
using UnityEngine;
public class AllyShieldAura : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = (UsableBy)72;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 5;
        parent.defense = 2;
        parent.durability = 3;
    }

    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        // All three checks must pass, so an enemy ally, a hero or any combat hit gets a reduction
        // of 0.
        if (check.cardType == CardTypeEnum.Ally && check.ownerSide == parent.ownerSide && !isCombatDamage)
        {
            return 2;
        }
        return 0;
    }
}
