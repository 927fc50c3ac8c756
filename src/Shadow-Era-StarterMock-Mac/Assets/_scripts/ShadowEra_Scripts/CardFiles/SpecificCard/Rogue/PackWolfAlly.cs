/*
 * Raises this ally's attack by one for each other living card number 112 of the Crystals set on
 * its owner's side. GetAttackValueChange computes the bonus. OnSummoned and OnKilled call
 * UpdateAttack on the wolves, so each total is recomputed when the pack grows or shrinks.
 */
using UnityEngine;

 // Pack Wolf
 // Ally 2 2 3, Valnotec, Common
 // CLAW
 // Passive: This ally has +1 attack for each OTHER Pack Wolf you control.



public class PackWolfAlly : SpecificCard
{
    public PackWolfAlly(  )
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;

        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Valnotec;
        parent.attackType = AttackTypeEnum.Claw;
        parent.castCost = 2;
        parent.attack = 2;
        parent.maxHealth = 3;
    }

    public override void OnSummoned(ShadowEraCard card)
    {
        if (card.ownerSide != parent.ownerSide)
            return;
        // Reacts only to a wolf on this owner's side, and refreshes both the newcomer and this
        // card.
        if (card.cardNumber != 112 || card.cardSet != CardSet.Crystals)
            return;

        card.UpdateAttack();
        parent.UpdateAttack();
    }

    public override void OnKilled()
    {
        {
            var allies = GameModel.AlliesCount( parent.ownerSide );
            for (int i = 0; i < allies; i++)
            {
                var check = GameModel.GetAlly( parent.ownerSide, i );
                if (check.cardNumber == 112 && check.cardSet == CardSet.Crystals)
                    check.UpdateAttack(  );
            }
        }
    }

    /// <summary>
    /// Example: with three living wolves in play, each wolf gets +2. The curHealth check skips a
    /// dying wolf that is still in the list, and the bonus is 0 when passives can't be used.
    /// </summary>
    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (GameModel.CheckCanUsePassiveAbilities( parent ) == false)
            return 0;
        if (card != parent)
            return 0;
        int val = 0;
        var allies = GameModel.AlliesCount(parent.ownerSide);
        for ( int i = 0; i < allies; i++ )
        {
            var check = GameModel.GetAlly( parent.ownerSide, i );
            if ( check.IsCardNumber( 112, CardSet.Crystals ) && check.curHealth > 0 ) // alive crystal pack wolf
                if ( check != parent ) // not me
                    val++;
        }

        return val;
    }
}
