/*
 * Plain armor with no effect of its own: Init only sets rarity, the usableBy value, type, cost 5,
 * defense 3 and durability 2.
 */
using UnityEngine;
public class RareArmorPlate : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = (UsableBy)80;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 5;
        parent.defense = 3;
        parent.durability = 2;
    }
}
