/*
 * A human Templar ally with two roles. Its ability, costing 2, clears negative effects from one
 * target, and a passive takes 1 off Fire or Ice damage to cards on its side. Ability targets are
 * the hero and the allies that carry negative effects. CanUseAbility only checks that at least one
 * such target exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class NegativeEffectCleanserCard : SpecificCard {	
	public NegativeEffectCleanserCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 6;
	}

	public override int AbilityCost() {
		return 2;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> res = new List<ShadowEraCard>();
		
		// The hero is checked for null first, since no hero may have been set.
		if (GameModel.GetHero() != null && GameModel.GetHero().CanBeTargetedBy(parent) && GameModel.GetHero().HasNegativeEffects()) {
			res.Add(GameModel.GetHero());
		}
		
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			if (GameModel.GetAlly(i).CanBeTargetedBy(parent) && GameModel.GetAlly(i).HasNegativeEffects()) {
				res.Add(GameModel.GetAlly(i));
			}
		}
		
		return res;
	}
	
    public override void StartTargeting() {
		MoveToCastPosition();
	
        // Old targets are cleared when targeting starts, so OnUseAbility reads the pick made this
        // time.
        targets.Clear();	
		
		MoveCameraToPlayer();
    }
	
    public override bool CanUseAbility() {
        return GetAbilityTargets().Count > 0;
    }
	
    public override void OnUseAbility() {
    	// Only the first target is cleansed, in line with NumberOfAbilityTargets returning 1.
    	targets[0].RemoveNegativeEffects();
    }

    /// <summary>
    /// Returns damage reduction. For DR=1, Damage 0 and 1 become 0, Damage 2 becomes 1, D3 becomes 2, ...
    /// </summary>
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		
		if (check.ownerSide != parent.ownerSide) {
			return 0;
		}
		
		// Damage below 1 gets no reduction, whatever its type.
		if (damage < 1) {
			return 0;
		}
		if (damageType == AttackTypeEnum.Ice || damageType == AttackTypeEnum.Fire) {
			return 1;
		}
		
		return 0;
	}
}
