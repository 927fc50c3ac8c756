/*
 * A legendary ally card with 24 maximum health, usable by five listed classes. Init sets no cost
 * or attack.
 */
using UnityEngine;

public class LegendaryAlly: SpecificCard
{
    public LegendaryAlly()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Legendary;
        parent.usableBy = UsableBy.Hunter | UsableBy.Warlock | UsableBy.Mage | UsableBy.Warrior | UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.maxHealth = 24;
    }
}
