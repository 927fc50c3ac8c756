/*
 * A neutral rare ability costing 4 that takes one attachment out of play, with a scoring routine
 * for the AI. GetTargets supplies the attachments from GetTargets_AllAttachments, and CanCast
 * needs at least one. OnCast deals 99 to the chosen target and then 99 to the cast card itself
 * with a 1.0f argument. AI_PickBestTarget walks the same list through score.
 */
using UnityEngine;

public class AttachmentDestroyer : SpecificCard
{
    public AttachmentDestroyer()
        : base()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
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
        return GetTargets_AllAttachments(parent);
    }

    public override bool CanCast()
    {
        return GetTargets().Count >= NumberOfTargets();
    }

    public override void StartTargeting()
    {
        MoveToCastPosition();
        targets.Clear();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }

    public override void OnCast()
    {
        targets[0].Damage(99);
        parent.Damage(99, 1.0f);
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        System.Collections.Generic.List<ShadowEraCard> targets = GetTargets();

        // score only returns -10, 0 or 10, so starting at -999 means the first target is always
        // taken. Strict > then keeps the earliest of equal scores.
        float bestScore = -999f;
        int bestIndex = 0;

        for (int i = 0; i < targets.Count; i++)
        {
            if (score(targets[i]) > bestScore)
            {
                bestIndex = i;
                bestScore = score(targets[i]);
            }
        }

        return targets[bestIndex];
    }

    private float score(ShadowEraCard card)
    {
        float multiplier;

        // The multiplier flips the sign for enemy cards. An enemy attachment listed in destroyWith
        // scores -10 × -1 = +10, while the same card on our side scores -10. A saveWith match
        // scores +10 on our side and -10 on theirs, and anything else scores 0.
        if (card.ownerSide == parent.ownerSide)
        {
            multiplier = 1.0f;
        }
        else
        {
            multiplier = -1.0f;
        }

        int[] destroyWith = new int[] { 92, 97, 133, 154 };
        int[] saveWith = new int[] { 67, 72, 73, 75, 80, 82, 83, 89, 100 };

        System.Collections.Generic.List<int> destroyCards = new System.Collections.Generic.List<int>(destroyWith);
        System.Collections.Generic.List<int> saveCards = new System.Collections.Generic.List<int>(saveWith);

        float score = 0f;

        // The lists are tested in order, so a number in both would only get the destroyWith
        // result.
        if (destroyCards.Contains(card.cardNumber))
        {
            score -= 10f;
        }
        else if (saveCards.Contains(card.cardNumber))
        {
            score += 10f;
        }

        score *= multiplier;

        return score;
    }
}
