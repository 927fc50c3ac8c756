/*
 * Defines a priest hero whose 4-energy ability sets one targetable enemy ally's health to 1. If
 * the hand has room, it also returns one eligible card from the graveyard to the hand.
 * CanUseAbility needs GetAbilityTargets to be non-empty. The AI picks among the targets with
 * BestTargetForDamage as if dealing 99 damage.
 */
using System.Collections.Generic;

public class VictorHeartstrikerCard : SpecificCard {
    public override void Init()
    {
        base.parent.cardName = "Victor Heartstriker";
        base.parent.rarity = RarityEnum.Hero;
        base.parent.usableBy = UsableBy.Character | UsableBy.Priest;
        base.parent.cardType = CardTypeEnum.Hero;
        base.parent.usesShadowEnergy = true;
        base.parent.maxHealth = 28;
    }

    public override int AbilityCost()
    {
        return 4;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count > 0) {
            return true;
        }

        return false;
    }

    public override void OnUseAbility()
    {
        if (!targets[0].cardScript.IsImmuneToShadowAbilities()) {
            // Gaining 1 - curHealthNotCapped leaves the target at exactly 1; for example, a target
            // at 7 gains -6.
            targets[0].GainHealth(1 - targets[0].curHealthNotCapped);
        }

        // The graveyard return does not depend on the immunity check. It runs only while the hand
        // is below its maximum size.
        if (GameModel.HandCount() < GameModel.MaxHandSize()) {
            // The graveyard is scanned from its last card backward, and only the first eligible
            // card is moved before the loop stops. A card qualifies if it can be targeted and may
            // return to hand, and its number is 81 to 90 in BaseSet or Fates, or 51 to 60 in
            // Prophecies.
            for (int num = GameModel.GraveyardCount() - 1; num >= 0; num--) {
                ShadowEraCard graveyard = GameModel.GetGraveyard(num);
                if (graveyard.CanBeTargetedBy(base.parent) && GameModel.CheckCanReturnToHand(graveyard) && ((graveyard.cardSet == CardSet.BaseSet && graveyard.cardNumber >= 81 && graveyard.cardNumber <= 90) || (graveyard.cardSet == CardSet.Fates && graveyard.cardNumber >= 81 && graveyard.cardNumber <= 90) || (graveyard.cardSet == CardSet.Prophecies && graveyard.cardNumber >= 51 && graveyard.cardNumber <= 60))) {
                    GameModel.RemoveGraveyard(graveyard);
                    GameModel.AddHand(graveyard);
                    break;
                }
            }
        }
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        List<ShadowEraCard> list = new List<ShadowEraCard>();

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
            ShadowEraCard enemyAlly = GameModel.GetEnemyAlly(i);
            if (enemyAlly.CanBeTargetedBy(base.parent)) {
                list.Add(enemyAlly);
            }
        }

        return list;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        List<ShadowEraCard> abilityTargets = GetAbilityTargets();
        ShadowEraCard result = BestTargetForDamage(abilityTargets, 99);
        return result;
    }
}
