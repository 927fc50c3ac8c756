/*
 * Armor that returns a reduction of 99 for non-combat damage that has a source, when the damaged
 * card is on its owner's side and its type is the enum default.
 */
using UnityEngine;
public class SpellWardArmor : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = (UsableBy)160;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 6;
        parent.defense = 1;
        parent.durability = 5;
    }
    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        // A null attacker fails the check, so damage with no source gets no reduction.
        if (check.cardType == default(CardTypeEnum) && check.ownerSide == parent.ownerSide && !isCombatDamage && attacker != null)
        {
            return 99;
        }
        return 0;
    }
}
