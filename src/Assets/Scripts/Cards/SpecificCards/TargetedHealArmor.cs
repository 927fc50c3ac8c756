/*
 * Armor with an activated ability that costs 1 shadow energy and heals one friendly ally by 1,
 * where the AI picks the ally with the highest cast cost plus attack.
 */
using UnityEngine;
using System.Collections.Generic;
public class TargetedHealArmor : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = (UsableBy)72;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 3;
        parent.durability = 2;
        parent.defense = 2;
        parent.usesShadowEnergy = true;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        return GetTargets_FriendlyAllies();
    }

    public override void StartTargeting()
    {
        // Clearing the list first means OnUseAbility cannot read a target left over from an
        // earlier use.
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override void OnUseAbility()
    {
        // Requires targeting to have put at least one card in targets before this is called.
        targets[0].GainHealth(1);
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        List<ShadowEraCard> targets = GetAbilityTargets();
        ShadowEraCard choice = null;
        // Ties need a strictly higher score, so for scores 4, 6, 6 the second ally is chosen; an
        // empty list returns null.
        int highScore = -1;
        for (int i = 0; i < targets.Count; i++)
        {
            if((targets[i].castCost + targets[i].attack) > highScore)
            {
                highScore = targets[i].castCost + targets[i].attack;
                choice = targets[i];
            }
        }
        return choice;
    }
}
