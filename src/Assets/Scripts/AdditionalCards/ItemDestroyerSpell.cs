/*
 * A neutral common ability costing 2 that hits one item from the list counted by ItemsCount and
 * then draws two cards for its caster. GetTargets keeps targetable cards whose type is Item, and
 * CanCast needs one. OnCast deals 99 to the first target, draws twice for parent.ownerSide and
 * moves itself to the graveyard.
 */
using UnityEngine;

public class ItemDestroyerSpell : SpecificCard
{
    public ItemDestroyerSpell()
        : base()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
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

    public override System.Collections.Generic.List<ShadowEraCard> GetTargets()
    {
        System.Collections.Generic.List<ShadowEraCard> targets = new System.Collections.Generic.List<ShadowEraCard>();

        for (int a = 0; a < GameModel.ItemsCount(); a++)
        {
            ShadowEraCard target = GameModel.GetItem(a);

            if (target.CanBeTargetedBy(parent)
                && target.cardType == CardTypeEnum.Item)
            {
                targets.Add(target);
            }
        }

        return targets;
    }

    public override void StartTargeting()
    {
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        targets[0].Damage(99);
        GameModel.Draw(parent.ownerSide);
        GameModel.Draw(parent.ownerSide);
        MoveCastCardToGraveyard();
    }
}
