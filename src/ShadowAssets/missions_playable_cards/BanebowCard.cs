/*
 * A hero card that spends shadow energy to deal 2 damage to each card in its target list.
 * Targeting first empties that list and points the camera at the enemy side. The ability wants two
 * targets from GetTargets_DifferentEnemies and is usable whenever that list is non-empty. The AI
 * scores it 100 or -100 on the same test.
 */
using System.Collections.Generic;

using UnityEngine;

public class BanebowCard : SpecificCard
{

    public BanebowCard() {}

    public override void Init()
    {
        parent.cardName = "Banebow";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Shadow | UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;
        parent.maxHealth = 28;
    }

    public override  int AbilityCost()
    {
        return 3;
    }

    public override void OnUseAbility()
    {
        BlockInput(1.0f);
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        // Damage goes to each entry actually chosen, so a single pick just hits one card.
        for (int i = 0; i < targets.Count; i++) {
            targets[i].Damage(2, 0.1f, parent, false, true);
        }
        // Emptied after use, and again at turn start, so old picks never carry into the next use.
        targets.Clear();
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToEnemy();
    }

    public override int NumberOfAbilityTargets()
    {
        return 2;
    }

    public override List<ShadowEraCard> GetAbilityTargets ()
    {
        return GetTargets_DifferentEnemies();
    }

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count > 0)
            return true;
        return false;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        return BestTargetForDamage(GetAbilityTargets(), 2);
    }

    public override float AI_ActionScore() {
        if (GetAbilityTargets().Count == 0)
            return -100;
        return 100;
        
    }

    public override void OnTurnStart()
    {
        targets.Clear();
    }


}
