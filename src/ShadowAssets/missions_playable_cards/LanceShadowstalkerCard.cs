/*
 * A hero card whose ability, for 4 shadow energy, hastes one friendly ally and gives that same
 * ally stealth and ambush until the owner's next turn start. OnUseAbility records the target in
 * usedOn. The CheckHasStealth and CheckHasAmbush overrides answer true only for that card, until
 * OnTurnStart sets usedOn back to null. The AI picks the friendly ally with the highest attack.
 */
using System.Collections.Generic;

using UnityEngine;

public class LanceShadowstalkerCard : SpecificCard
{

    public LanceShadowstalkerCard() {}

    public override void Init()
    {
        parent.cardName = "Lance Shadowstalker";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Human | UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;
        parent.maxHealth = 27;
    }

    public override int AbilityCost()
    {
        return 4;
    }

    /// <summary>
    /// The ally buffed by the ability. The stealth and ambush checks compare against it by
    /// reference, and null gives neither to anyone.
    /// </summary>
    private ShadowEraCard usedOn;

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count > 0)
            return true;
        return false;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets ()
    {
        return GetTargets_FriendlyAllies();
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override void OnUseAbility()
    {
        // An immune target gets nothing: the early return comes before usedOn is assigned, so it
        // gains no stealth or ambush either.
        if (targets[0].cardScript.IsImmuneToShadowAbilities())
            return;

        usedOn = targets[0];
        targets[0].BenefitFromHaste(1);
        DoEffect("sfx/PriestBuff", targets[0], 3.0f);
        targets[0].UpdateEffects();
    }

    public override bool CheckHasStealth(ShadowEraCard check)
    {
        // A null check never equals a set usedOn, and it matches only when usedOn is null too.
        if (usedOn != check)
            return false;
        return true;
    }

    public override bool CheckHasAmbush(ShadowEraCard check)
    {
        if (usedOn != check)
            return false;
        return true;
    }

    public override void OnTurnStart() 
    {
        usedOn = null;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        int bestValue = -99;
        ShadowEraCard bestTarget = null;
        List<ShadowEraCard> targets = GetAbilityTargets();
        // Strict greater-than keeps the first ally among ties. Starting at -99 lets nearly any
        // ally replace the null pick.
        for (int i = 0; i < targets.Count; i++) {
            int val = targets[i].attack;
            if (val > bestValue) {
                bestValue = val;
                bestTarget = targets[i];
            }
        }
        return bestTarget;
    }

}
