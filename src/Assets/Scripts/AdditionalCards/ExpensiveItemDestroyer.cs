/*
 * A neutral rare ability costing 5 that destroys one enemy item costing 5 or more and draws a card
 * for its caster. GetTargets builds the list that CanCast and AI_PickBestTarget rely on. OnCast
 * destroys the first target only when GameModel allows it, but the draw and the move to the
 * graveyard happen either way.
 */
using UnityEngine;

public class ExpensiveItemDestroyer : SpecificCard
{
    public ExpensiveItemDestroyer()
        : base()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 5;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override System.Collections.Generic.List<ShadowEraCard> GetTargets()
    {
        System.Collections.Generic.List<ShadowEraCard> targets = new System.Collections.Generic.List<ShadowEraCard>();
        for (int a = 0; a < GameModel.EnemyItemsCount(); a++)
        {
            ShadowEraCard target = GameModel.GetEnemyItem(a);

            // All three tests must pass. An item costing 4 is left out, one costing 5 is kept, and
            // a card whose type is not Item is skipped at any cost.
            if (target.CanBeTargetedBy(parent)
                && target.castCost >= 5
                && target.cardType == CardTypeEnum.Item)
            {
                targets.Add(target);
            }
        }

        return targets;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override void OnCast()
    {
        if (GameModel.CheckCanItemBeDestroyed(targets[0]))
        {
            targets[0].DestroyCard();
        }

        GameModel.Draw(parent.ownerSide);

        MoveCastCardToGraveyard();
    }

    public override void StartTargeting()
    {
        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        System.Collections.Generic.List<ShadowEraCard> targets = GetTargets();

        ShadowEraCard bestTarget = null;
        int highestScore = -999;

        for (int a = 0; a < targets.Count; a++)
        {
            ShadowEraCard target = targets[a];

            // The score is the cost for enemy cards and minus the cost for own cards. So between
            // enemy items costing 5 and 7, the 7 wins. Strict > keeps the first on ties, and an
            // empty list returns null.
            int targetScore = target.castCost;

            if (target.ownerSide == parent.ownerSide)
            {
                targetScore = -target.castCost;
            }

            if (targetScore > highestScore)
            {
                highestScore = targetScore;
                bestTarget = target;
            }
        }

        return bestTarget;
    }
}
