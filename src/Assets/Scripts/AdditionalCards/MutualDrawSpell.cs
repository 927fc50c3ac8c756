/*
 * A neutral rare ability costing 2 with no targets. On cast each side draws three cards,
 * alternating caster then opponent. It then blocks input for 1.0f and sends itself to the
 * graveyard.
 */
using UnityEngine;

public class MutualDrawSpell : SpecificCard
{
    public MutualDrawSpell()
        : base()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;

        parent.castCost = 2;
    }

    public override void OnCast()
    {
        MoveToCastPosition();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        for (int a = 0; a < 3; a++)
        {
            GameModel.Draw(parent.ownerSide);
            GameModel.Draw(1 - parent.ownerSide);
        }

        BlockInput(1.0f);
        MoveCastCardToGraveyard();
    }
}
