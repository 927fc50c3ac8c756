/*
 * Defines a priest hero whose 3-energy ability gives the equipped weapon +2 durability and a
 * temporary +2 attack. The attack bonus is not stored on the weapon. Instead, abilityTarget
 * remembers the buffed weapon and GetAttackValueChange returns 2 for it, so the weapon's
 * UpdateAttack must run after abilityTarget changes for the new value to show. OnTurnEnd drops the
 * target if it is no longer the equipped weapon, and OnTurnStart drops it and recomputes the
 * current weapon's attack.
 */
using System.Collections.Generic;

public class GwennethTruesightCard : SpecificCard {
    /// <summary>
    /// The weapon currently receiving +2 attack, or null when no bonus is active.
    /// </summary>
    private ShadowEraCard abilityTarget;

    public override void Init()
    {
        base.parent.cardName = "Gwenneth Truesight";
        base.parent.rarity = RarityEnum.Hero;
        base.parent.usableBy = UsableBy.Character | UsableBy.Priest;
        base.parent.cardType = CardTypeEnum.Hero;
        base.parent.maxHealth = 28;
        base.parent.usesShadowEnergy = true;
        abilityTarget = null;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        List<ShadowEraCard> list = new List<ShadowEraCard>();
        if (GameModel.GetWeapon(base.parent) != null) {
            list.Add(GameModel.GetWeapon(base.parent));
        }

        return list;
    }

    public override void StartTargeting()
    {
        MoveToCastPosition();
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override bool CanUseAbility()
    {
        return (GetAbilityTargets().Count > 0) ? true : false;
    }

    public override void OnSummoned(ShadowEraCard card)
    {
        // Recomputes the attack of any weapon entering on this hero's side, so
        // GetAttackValueChange is applied to it.
        if (card.cardSubType == CardSubTypeEnum.Weapon && card.ownerSide == base.parent.ownerSide) {
            card.UpdateAttack();
        }
    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        // The bonus goes only to the remembered card and only while it is a weapon; every other
        // card gets 0.
        if (abilityTarget == card && card.cardSubType == CardSubTypeEnum.Weapon) {
            return 2;
        }

        return 0;
    }

    public override void OnUseAbility()
    {
        // abilityTarget is set before UpdateAttack, so the recomputation already sees the +2.
        // Durability, by contrast, is raised directly and then refreshed.
        abilityTarget = targets[0];
        DoEffect("sfx/PriestBuff", targets[0], 3f);
        targets[0].UpdateAttack();
        targets[0].durability += 2;
        targets[0].UpdateDurability();
    }

    public override void OnTurnStart()
    {
        if (abilityTarget != null) {
            abilityTarget = null;
            ShadowEraCard weapon = GameModel.GetWeapon(base.parent);
            if (weapon != null) {
                weapon.UpdateAttack();
            }
        }
    }

    public override void OnTurnEnd()
    {
        // Forgets the buff when the remembered card is no longer the equipped weapon, so a
        // returned or replaced card does not keep +2.
        if (abilityTarget != null && GameModel.GetWeapon(base.parent) != abilityTarget) {
            abilityTarget = null;
        }
    }

    public override float AI_ActionScore()
    {
        // The score depends only on whether a weapon exists: -100 without one and 100 with one.
        if (GameModel.GetWeapon(base.parent) == null) {
            return -100f;
        }

        return 100f;
    }
}
