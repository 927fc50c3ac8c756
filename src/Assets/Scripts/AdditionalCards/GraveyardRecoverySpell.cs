/*
 * A neutral uncommon ability costing 4 that returns one Weapon or Armor card from the graveyard to
 * the hand. GetTargets filters the graveyard by subtype, and CanCast needs at least one match.
 * OnCast closes the graveyard view, moves the first target to the hand and puts the cast card into
 * the graveyard.
 */
using UnityEngine;

public class GraveyardRecoverySpell : SpecificCard
{
    public GraveyardRecoverySpell()
        : base()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;

        parent.castCost = 4;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override System.Collections.Generic.List<ShadowEraCard> GetTargets()
    {
        System.Collections.Generic.List<ShadowEraCard> targets = new System.Collections.Generic.List<ShadowEraCard>();

        for (int a = 0; a < GameModel.GraveyardCount(); a++)
        {
            ShadowEraCard target = GameModel.GetGraveyard(a);

            // Either subtype qualifies; cards of every other subtype are ignored whatever their
            // cost.
            if (target.cardSubType == CardSubTypeEnum.Weapon
                || target.cardSubType == CardSubTypeEnum.Armor)
            {
                targets.Add(target);
            }
        }

        return targets;
    }

    public override void StartTargeting()
    {
        ClearTargets();
        MoveToCastPosition();
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override void OnCast()
    {
        GraveyardListDisplay.CloseGraveyard();
        // Removed from the graveyard before being added to the hand, so the card is never listed
        // in both places.
        GameModel.RemoveGraveyard(targets[0]);
        GameModel.AddHand(targets[0]);
        GameModel.AddGraveyard(parent);
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        System.Collections.Generic.List<ShadowEraCard> targets = GetTargets();

        // highestCost starts at 0, so only a target costing more than 0 can win. Costs 0 and 0
        // give null, and costs 3, 5, 5 give the first card costing 5.
        int highestCost = 0;
        ShadowEraCard bestTarget = null;
        for (int a = 0; a < targets.Count; a++)
        {
            ShadowEraCard target = targets[a];
            if (target.castCost > highestCost)
            {
                highestCost = target.castCost;
                bestTarget = target;
            }
        }

        return bestTarget;
    }
}
