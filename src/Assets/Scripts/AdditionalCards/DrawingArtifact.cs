/*
 * A neutral common item artifact costing 2 that OnCast places among the items. Afterwards it draws
 * one card for the side whose turn starts and, at each turn end, one for the other side (1 -
 * CurSide). CanCastOnlyOneItem gates casting.
 */
using UnityEngine;

public class DrawingArtifact : SpecificCard
{
    public DrawingArtifact()
        : base()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;

        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnTurnStart()
    {
        GameModel.Draw(GameModel.CurSide());
    }

    public override void OnTurnEnd()
    {
        GameModel.Draw(1 - GameModel.CurSide());
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }
}
