/*
 * Gives its owner's allies ambush until the turn ends, through a zero-cost ability that can always
 * be used. Using the ability sets a flag and plays an effect on each ally. The game then asks
 * CheckHasAmbush about each card, and that method reads the flag. OnTurnEnd clears the flag, so
 * the grant covers only the turn in which the ability was used.
 */
using UnityEngine;

 // Roque's Badge
 // Artifact 3 (Common, Rogue)
 // Has 1 use ability 0: Your allies have Ambush this turn.
 // (If you place your ally on the battlefield this turn, then it can attack.)


public class AllyBuffArtifact : SpecificCard
{
    /// <summary>
    /// Set by OnUseAbility and cleared at turn end; it is the only state CheckHasAmbush reads.
    /// </summary>
    bool usedAbility = false;

    public AllyBuffArtifact(  )
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;

        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem(  );
    }

    public override void OnCast()
    {
        GameModel.AddItem( parent );
    }

    public override int AbilityCost()
    {
        return 0;
    }

    public override bool CanUseAbility()
    {
        return true;
    }

    public override void OnUseAbility(  )
    {
        usedAbility = true;
        for (int i = 0; i < GameModel.AlliesCount(  ); i++)
        {
            ShadowEraCard ally = GameModel.GetAlly( i );
            DoEffect( "sfx/PriestBuff", ally, 3f );
        }
    }

    public override void OnTurnEnd(  )
    {
        usedAbility = false;
    }

    public override bool CheckHasAmbush( ShadowEraCard check )
    {
        if (usedAbility == false)
            return false;

        if (check.cardType != CardTypeEnum.Ally)
            return false;
        if (check.ownerSide != parent.ownerSide)
            return false;
        return true;
    }
}
