using System.Collections.Generic;
using UnityEngine;

 // Sleeper Hit
 // Ability 3 (common, rogue)
 // Disable foe ally for 1
 // (It doesn't come back until the enemy's next turn.)
 // Draw a card.

public class EnemyAllyDisableAbility : SpecificCard
{
    public EnemyAllyDisableAbility(  )
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;

        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override int NumberOfTargets(  )
    {
        return 1;
    }

    /// <summary>
    /// Requires a target so OnCast can read targets[0].
    /// </summary>
    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }


    public override void OnCast(  )
    {
        BlockInput( 0.1f );

        // Disables first and then draws. The cast card goes to the graveyard last.
        targets[0].Disable( 1 );
        GameModel.Draw( parent.ownerSide );
        MoveCastCardToGraveyard(  );
    }
}
