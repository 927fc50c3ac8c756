/*
 * An uncommon weapon that can be cast at an attachment. With a target it destroys that attachment
 * and goes to the graveyard instead of being equipped. With no target it is added to the items
 * like a normal weapon. StartTargeting clears any earlier selection, and GetTargets offers every
 * attachment.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttachmentDestroyerWeapon: SpecificCard
{
    public AttachmentDestroyerWeapon()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human | UsableBy.Warrior | UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 4;
        parent.attack = 2;
        parent.durability = 2;
    }

    public override bool CanCast()
    {
        // Casting is always allowed, because a cast with no target still ends in equipping.
        return true;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        return GetTargets_AllAttachments(parent);
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToAll();
    }

    public override void OnCast()
    {
        if( targets.Count > 0 && targets[0] != null )
        {
            // Deals 99 damage to the chosen attachment, then sends this card to the graveyard
            // rather than the item list.
            targets[0].Damage( 99 );
            GameModel.AddGraveyard( parent );
        }
		else
		{
            GameModel.AddItem( parent );
		}
    }
}
