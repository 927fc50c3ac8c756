/*
 * An epic rogue weapon that lets its hero attack up to four times before becoming exhausted. Each
 * target the hero attacks is recorded, and CanBeAttackedBy reports recorded targets as not
 * attackable by the hero. The record is cleared on cast and at turn end. When the weapon is
 * destroyed it may exhaust the hero, and it then draws a card for its owner.
 */
using UnityEngine;
using System.Collections.Generic;

public class RogueExhaustWeapon: SpecificCard
{
    /// <summary>
    /// Targets the hero has attacked since the last cast or turn end.
    /// </summary>
    private List<ShadowEraCard> usedTargets = new List<ShadowEraCard>();

    public RogueExhaustWeapon()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 6;
        parent.attack = 1;
        parent.durability = 4;
    }

    public override bool CheckShouldExhaustAfterAttack( ShadowEraCard check )
    {
        // Attackers other than this hero keep normal exhaust-after-attack behaviour.
        if( check != GameModel.GetHero(parent) ) return true;

        usedTargets.Add( GameModel.gameData.target );

        // Example: after the third attack attackCount is 3, so the hero stays ready. The fourth
        // attack brings it to 4 and the hero is exhausted.
        if( check.attackCount < 4 )
        {
            return false;
        }
        return true;
    }

    public override void OnDestroyed( ShadowEraCard card )
    {
        if( card != parent ) return;

        // The hero is exhausted only if it has already attacked and it is the owner's turn. The
        // draw below happens either way.
        if( GameModel.GetHero(parent).attackCount > 0 && GameModel.CurSide() == parent.ownerSide )
        {
            GameModel.GetHero(parent).SetExhausted( true );
        }

        GameModel.Draw( parent.ownerSide );
    }

    public override void OnCast()
    {
        usedTargets.Clear();
        GameModel.AddItem( parent );
    }

    public override void OnTurnEnd()
    {
        usedTargets.Clear();
    }

    public override bool CanBeAttackedBy( ShadowEraCard check, ShadowEraCard attacker )
    {
        if( attacker != GameModel.GetHero(parent) ) return true;
        if( usedTargets.Contains( check ) ) return false;

        return true;
    }
}
