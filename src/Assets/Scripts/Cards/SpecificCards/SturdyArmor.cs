/*
 * Plain armor with no effect of its own; Init only sets its stats, cost 3, durability 2 and
 * defense 2.
 */
using UnityEngine;
public class SturdyArmor : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = (UsableBy)528;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 3;
        parent.durability = 2;
        parent.defense = 2;
    }
}
