/*
 * Armor that, when it is destroyed itself, gives 1 durability back to the current weapon of its
 * owner's hero.
 */
using UnityEngine;
public class WeaponMenderArmor : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = (UsableBy)288;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 3;
        parent.durability = 2;
        parent.defense = 2;
    }
    public override void OnDestroyed(ShadowEraCard card)
    {
        // OnDestroyed is called for other cards as well, so only this card's own destruction
        // counts.
        if (card != parent)
            return;

        ShadowEraCard hero = GameModel.GetHero(parent);
        ShadowEraCard weapon = GameModel.GetWeapon(hero);
        if (weapon != null) //can't gain back if TOTALLY destroyed
        {
            // The new value goes through UpdateDurability so the weapon reflects it.
            weapon.durability = weapon.durability + 1;
            weapon.UpdateDurability();
        }
    }
}
