/*
 * Defines a warrior hero whose 3-energy ability permanently raises its own weapon's base attack by
 * 2. GetAbilityTargets offers the equipped weapon only while its canGainBonus flag is set, and
 * CanUseAbility depends on that list. OnUseAbility clears the flag, so the same weapon can never
 * qualify again.
 */
using System.Collections.Generic;

public class AmberRainCard : SpecificCard {
    public override void Init()
    {
        base.parent.cardName = "Amber Rain";
        base.parent.rarity = RarityEnum.Hero;
        base.parent.usableBy = UsableBy.Character | UsableBy.Warrior;
        base.parent.cardType = CardTypeEnum.Hero;
        base.parent.usesShadowEnergy = true;
        base.parent.maxHealth = 30;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override bool CanUseAbility()
    {
        return (GetAbilityTargets().Count > 0) ? true : false;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override List<ShadowEraCard> GetAbilityTargets()
    {
        List<ShadowEraCard> list = new List<ShadowEraCard>();
        ShadowEraCard weapon = GameModel.GetWeapon(base.parent);
        if (weapon != null && weapon.canGainBonus) {
            list.Add(weapon);
        }

        return list;
    }

    public override void OnUseAbility()
    {
        DoEffect("sfx/PriestBuff", targets[0], 3f);
        // Raising baseAttack makes the bonus part of the weapon itself, and UpdateAttack, called
        // last, recomputes attack from it. Clearing canGainBonus removes the weapon from every
        // later target list.
        targets[0].baseAttack += 2;
        targets[0].canGainBonus = false;
        targets[0].UpdateAttack();
    }
}
