/*
 * A legendary hero card with 24 maximum health, usable by seven listed flags. Init sets only
 * rarity, usable classes, type and health.
 */
using UnityEngine;

public class LegendaryHero: SpecificCard
{
    public LegendaryHero()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Legendary;
        parent.usableBy = UsableBy.Hero | UsableBy.Warlock | UsableBy.Mage | UsableBy.Human | UsableBy.Shadow | UsableBy.Metamorph | UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Hero;
        parent.maxHealth = 24;
    }
}
