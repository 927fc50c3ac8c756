/*
 * Defines a rogue hero whose 4-energy ability works in one of two ways. If the chosen target is
 * itself attached to another card, it takes 99 damage. Otherwise, every card attached to it by the
 * other side is detached and its negative effects are removed. GetAbilityTargets gathers both
 * kinds of target from heroes, allies and items on both sides. The AI rates each candidate with
 * score and uses the highest value for both the action score and the chosen target.
 */
using System.Collections.Generic;

public class JerichoSpellbaneCard : SpecificCard {
    public override void Init()
    {
        base.parent.cardName = "Jericho Spellbane";
        base.parent.rarity = RarityEnum.Hero;
        base.parent.usableBy = UsableBy.Character | UsableBy.Rogue;
        base.parent.cardType = CardTypeEnum.Hero;
        base.parent.usesShadowEnergy = true;
        base.parent.maxHealth = 26;
    }

    public override int AbilityCost()
    {
        return 4;
    }

    public override void OnUseAbility()
    {
        UpdateHand();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        // A card with attachedTo set is an attachment, so it is destroyed and the cleansing branch
        // is skipped.
        if (targets[0].attachedTo != null) {
            targets[0].Damage(99, 0f);
            return;
        }

        // Removing an entry shifts the later ones down, so i steps back to re-check the same
        // index. Attachments owned by this hero's side are left in place.
        for (int i = 0; i < targets[0].attachedCards.Count; i++) {
            if (targets[0].attachedCards[i].ownerSide != base.parent.ownerSide) {
                targets[0].RemoveAttachedCard(targets[0].attachedCards[i], false);
                i--;
            }
        }

        targets[0].RemoveNegativeEffects();
    }

    public override bool CanUseAbility()
    {
        return (GetAbilityTargets().Count > 0) ? true : false;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        List<ShadowEraCard> list = new List<ShadowEraCard>();
        ShadowEraCard hero = GameModel.GetHero();
        // The flag records whether a card already entered the list for carrying an enemy-owned
        // attachment, so negative effects alone do not add it again.
        bool flag = false;
        if (hero != null) {
            flag = false;
            // Each targetable attachment on the own hero is a target. The hero itself is added
            // once per enemy-owned attachment, so it can appear more than once.
            for (int i = 0; i < hero.attachedCards.Count; i++) {
                if (hero.attachedCards[i].CanBeTargetedBy(base.parent)) {
                    list.Add(hero.attachedCards[i]);
                }

                if (hero.attachedCards[i].ownerSide != base.parent.ownerSide) {
                    list.Add(hero);
                    flag = true;
                }
            }

            // An own hero with no enemy attachment but with negative effects is still offered for
            // cleansing.
            if (!flag && hero.HasNegativeEffects()) {
                list.Add(hero);
            }
        }

        // Own allies follow the same rules as the own hero. The flag resets for each ally, and
        // hero is reused as the loop variable.
        for (int j = 0; j < GameModel.AlliesCount(); j++) {
            flag = false;
            hero = GameModel.GetAlly(j);
            for (int k = 0; k < hero.attachedCards.Count; k++) {
                if (hero.attachedCards[k].CanBeTargetedBy(base.parent)) {
                    list.Add(hero.attachedCards[k]);
                }

                if (hero.attachedCards[k].ownerSide != base.parent.ownerSide) {
                    list.Add(hero);
                    flag = true;
                }
            }

            if (!flag && hero.HasNegativeEffects()) {
                list.Add(hero);
            }
        }

        // For own items, only their targetable attachments are offered; the items themselves are
        // never cleanse targets.
        for (int l = 0; l < GameModel.ItemsCount(); l++) {
            hero = GameModel.GetItem(l);
            for (int m = 0; m < hero.attachedCards.Count; m++) {
                if (hero.attachedCards[m].CanBeTargetedBy(base.parent)) {
                    list.Add(hero.attachedCards[m]);
                }
            }
        }

        // On the enemy side, only attachments are offered, and only on cards this hero can target,
        // so an untargetable enemy card hides its attachments too.
        hero = GameModel.GetEnemyHero();
        if (hero != null && hero.CanBeTargetedBy(base.parent)) {
            for (int n = 0; n < hero.attachedCards.Count; n++) {
                if (hero.attachedCards[n].CanBeTargetedBy(base.parent)) {
                    list.Add(hero.attachedCards[n]);
                }
            }
        }

        // Enemy allies and enemy items follow the same attachment-only rule as the enemy hero.
        for (int num = 0; num < GameModel.EnemyAlliesCount(); num++) {
            hero = GameModel.GetEnemyAlly(num);
            if (!hero.CanBeTargetedBy(base.parent)) {
                continue;
            }

            for (int num2 = 0; num2 < hero.attachedCards.Count; num2++) {
                if (hero.attachedCards[num2].CanBeTargetedBy(base.parent)) {
                    list.Add(hero.attachedCards[num2]);
                }
            }
        }

        for (int num3 = 0; num3 < GameModel.EnemyItemsCount(); num3++) {
            hero = GameModel.GetEnemyItem(num3);
            if (!hero.CanBeTargetedBy(base.parent)) {
                continue;
            }

            for (int num4 = 0; num4 < hero.attachedCards.Count; num4++) {
                if (hero.attachedCards[num4].CanBeTargetedBy(base.parent)) {
                    list.Add(hero.attachedCards[num4]);
                }
            }
        }

        return list;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }

    public override float AI_ActionScore()
    {
        // Returns the best score among all candidates, or -999 when the list is empty.
        List<ShadowEraCard> abilityTargets = GetAbilityTargets();
        float num = -999f;
        for (int i = 0; i < abilityTargets.Count; i++) {
            if (score(abilityTargets[i]) > num) {
                num = score(abilityTargets[i]);
            }
        }

        return num;
    }

    /// <summary>
    /// Uses the same scan as AI_ActionScore but returns the card. With an empty list, index stays 0
    /// and abilityTargets[0] throws, so it needs at least one target, as CanUseAbility reports.
    /// </summary>
    public override ShadowEraCard AI_PickBestTarget()
    {
        List<ShadowEraCard> abilityTargets = GetAbilityTargets();
        float num = -999f;
        int index = 0;
        for (int i = 0; i < abilityTargets.Count; i++) {
            if (score(abilityTargets[i]) > num) {
                index = i;
                num = score(abilityTargets[i]);
            }
        }

        return abilityTargets[index];
    }

    /// <summary>
    /// Scores a candidate by side and card number. Negative effects give 20. A number in the first
    /// list subtracts 10, and one in the second list adds 10; never both apply. The total is
    /// negated for cards of the other side. For example, an own card with negative effects whose
    /// number is in the second list scores (20 + 10) × 1 = 30, while the same enemy card scores
    /// -30. Matching uses cardNumber only, not cardSet.
    /// </summary>
    private float score(ShadowEraCard card)
    {
        // The multiplier is 1 for cards on this hero's side and -1 for all others.
        float num = (!(card.ownerSide == base.parent.ownerSide)) ? (-1f) : 1f;
        int[] array = new int[4]
        {
            92,
            97,
            133,
            154
        };
        int[] array2 = new int[9]
        {
            67,
            72,
            73,
            75,
            80,
            82,
            83,
            89,
            100
        };
        List<int> list = new List<int>(array);
        List<int> list2 = new List<int>(array2);
        float num2 = 0f;
        if (card.HasNegativeEffects()) {
            num2 = 20f;
        }

        if (list.Contains(card.cardNumber)) {
            num2 -= 10f;
        } else if (list2.Contains(card.cardNumber)) {
            num2 += 10f;
        }

        return num2 *= num;
    }
}
