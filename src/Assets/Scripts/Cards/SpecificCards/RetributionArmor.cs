/*
 * Armor that reacts to destroyed cards: each time an enemy ally is destroyed, its owner's hero
 * gains 1 shadow energy and takes 2 damage from itself.
 */
using UnityEngine;
public class RetributionArmor : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = (UsableBy)768;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 6;
        parent.defense = 2;
        parent.durability = 4;
    }

    public override void OnDestroyed(ShadowEraCard card)
    {
        if (card.ownerSide == parent.ownerSide)
        {
            // If it destroyed your own card
            return;
        }
        if (card.cardType != CardTypeEnum.Ally)
        {
            // only fire on creatures
            return;
        }
        ShadowEraCard hero = GameModel.GetHero(parent);
        // Example: a hero with 5 shadow energy ends with 6 and loses 2 health for one enemy ally
        // destroyed.
        hero.SetShadowEnergy(hero.shadowEnergy + 1);
        hero.Damage(2, 0, hero, false, false);
    }

}
