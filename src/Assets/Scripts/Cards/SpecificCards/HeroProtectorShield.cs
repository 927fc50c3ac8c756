/*
 * Armor that adds itself to its owner's items when cast and answers protector checks with true
 * only for its owner's hero.
 */
using UnityEngine;
public class HeroProtectorShield : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = (UsableBy)520;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 6;
        parent.defense = 4;
        parent.durability = 2;
    }
    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    /// <summary>
    /// Any card other than that hero, including allies on the same side, gets false.
    /// </summary>
    public override bool CheckIsProtector(ShadowEraCard checkCard)
    {
        // applies to your player
        if (checkCard != GameModel.GetHero(parent))
            return false;

        return true;
    }
}
