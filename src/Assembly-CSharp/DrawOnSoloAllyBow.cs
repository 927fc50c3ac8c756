/*
 * An epic hunter bow that lets its hero target stealthed cards. At turn end it draws a card for
 * its owner when AlliesCount() returns exactly 1.
 */
using UnityEngine;

public class DrawOnSoloAllyBow: SpecificCard
{
    public DrawOnSoloAllyBow()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.attackType = AttackTypeEnum.Bow;
        parent.castCost = 6;
        parent.attack = 2;
        parent.durability = 5;
    }

    public override bool IgnoresStealth()
    {
        return true;
    }

    public override void OnTurnEnd()
    {
        // If there are no allies, or two or more, no card is drawn.
        if( GameModel.AlliesCount() == 1 )
        {
            GameModel.Draw( parent.ownerSide );
        }
    }
}
