/*
 * Removes an enemy ally that costs 3 or less. GetTargets filters the enemy allies, and CanCast and
 * the AI choice both build on that list. OnCast deals 99 damage from the player's hero, then sends
 * the card to the graveyard.
 */
using System.Collections.Generic;
using UnityEngine;

 // Play Dead
 // Ability 2 (Common, Valnotec, Stealth)
 // Destroy the chosen enemy ally if it costs 3 or less.
 // Discard this card after you cast it.



public class DamageLowCostEnemyAbility : SpecificCard
{
    public DamageLowCostEnemyAbility(  )
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;

        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> goodTargets = new List<ShadowEraCard>();
        for (int i = 0; i < GameModel.EnemyAlliesCount(  ); i++)
        {
            var check = GameModel.GetEnemyAlly(i);
            // The bound is inclusive: a cost of 3 qualifies and 4 does not. The ally must also
            // allow targeting by this card.
            if (check.castCost <= 3) // valid targets
                if (check.CanBeTargetedBy(parent) == true)
                    goodTargets.Add(check);
        }
        return goodTargets;
    }

    public override void OnCast(  )
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        BlockInput(2);

        targets[0].Damage( 99, 0f, GameModel.GetHero(  ) );
        MoveCastCardToGraveyard(  );
    }

    /// <summary>
    /// Every castable moment gets the same high score, so the AI plays the card whenever a target
    /// exists.
    /// </summary>
    public override float AI_ActionScore()
    {
        if (CanCast() == false)
            return -100;
        return 100;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        return BestTargetForDamage(GetTargets(), 99);
    }

}
