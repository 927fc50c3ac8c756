/*
 * A hero card whose ability, for 3 shadow energy, heals one friendly character by passing -3 to
 * Damage. The targets are the hero itself and each ally, each only while below max health, so the
 * ability is usable only while something is hurt. The AI's action score grows with the hero's
 * missing health. When choosing, the AI favors a hero under 15 health, and otherwise the target
 * with the best attack times the health restored.
 */
using System.Collections.Generic;

using UnityEngine;

public class ZhannaMistCard : SpecificCard 
{
    public ZhannaMistCard()
    {}

    public override void Init()
    {
        parent.cardName = "Zhanna Mist";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Human | UsableBy.Priest;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;
        parent.maxHealth = 26;
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override List<ShadowEraCard> GetAbilityTargets ()
    {
        var list = new List<ShadowEraCard>();
        
        // Full-health cards are left out, so a board where nothing is hurt yields an empty list
        // and disables the ability.
        if (parent.curHealth < parent.maxHealth)
            list.Add(parent);

        for (int i = 0; i < GameModel.AlliesCount(); i++) {
            var ally = GameModel.GetAlly(i);
            if (ally.curHealth < ally.maxHealth)
                list.Add(ally);
        }

        return list;
    }

    public override void OnUseAbility()
    {
        if (targets[0].cardScript.IsImmuneToShadowAbilities())
            return;

        if (targets.Count > 0) {
            DoEffect("HealEffect", targets[0], 4.0f);
            // A negative damage amount is what performs the heal.
            targets[0].Damage(-3, 3.0f, parent);
        }
    }

    public override float AI_ActionScore() {
        int val = 0;
        // The score has a floor of 3 missing health. For example, a hero missing 10 scores
        // max(10,3)*5/3 ≈ 16.7, and a full-health hero still scores 15/3 = 5.
        val = Mathf.Max(parent.maxHealth - parent.curHealth, 3) * 5;
        float cript  = (float)val / (float)AbilityCost();
        return cript;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        List<ShadowEraCard> targets = GetAbilityTargets();
        int bestValue = -99;
        ShadowEraCard bestTarget = null;

        for (int i = 0; i < targets.Count; i++) {
            int val = 0;
            int diffHealth = targets[i].maxHealth - targets[i].curHealth;
            // Capped at 3 because one use restores at most 3, so missing health beyond that adds
            // nothing.
            if (diffHealth > 3) 
                diffHealth = 3;
            // A hero under 15 health scores 100 regardless. A hero at 20 missing 2 scores 6. An
            // ally with attack 4 missing 5 scores 4*3 = 12, and an ally with 0 attack scores 0.
            if (targets[i].cardType == CardTypeEnum.Hero) {
                if (targets[i].curHealth < 15)
                    val = 100;
                else 
                    val = diffHealth * 3;
            } else {
                val = targets[i].attack * diffHealth;
            }
            if (val > bestValue) {
                bestValue = val;
                bestTarget = targets[i];
            }
        }
        return bestTarget;
    }


}
