/*
 * Shadow-energy weapon whose 1-cost, untargeted ability sets abilityActive. While that flag is
 * set, the weapon reports +1 attack and a Fire attack type, and its hero's attack damage sets an
 * enemy Ally on fire. The flag is cleared at both turn start and turn end, so the boost lasts at
 * most for the turn it was bought in.
 */
using UnityEngine;

public class FlameforgedScepterCard : SpecificCard {
	public FlameforgedScepterCard() {}
	public override void Init() {
		parent.cardName = "Flameforged Scepter";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = (UsableBy)(UsableBy.Hunter | UsableBy.Mage | UsableBy.Rogue);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
		parent.usesShadowEnergy = true;
	}
	
    /// <summary>
    /// Read by the attack, type and damage hooks; UpdateAttack must follow any change so the +1 is
    /// applied.
    /// </summary>
    private bool abilityActive = false;

    public override int AbilityCost() {
        return 1;
    }

    public override int NumberOfAbilityTargets() {
        return 0;
    }
    
    public override bool CanUseAbility() {
        return true;
    }
    
    public override void OnUseAbility() {
        abilityActive = true;
        parent.UpdateAttack();
    }
    
    public override void OnTurnEnd() {
        abilityActive = false;
    }
	
    public override void OnTurnStart() {
        abilityActive = false;
    }
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card!=parent) {
			return 0;
		}
		
		if (abilityActive) {
			return 1;
		}
		
		return 0;
	}
	
	public override AttackTypeEnum GetAttackTypeChange(ShadowEraCard card) {
		if (card==parent && abilityActive) {
			return AttackTypeEnum.Fire;
		}
		
		// None is returned for every other card, and for this one while the flag is off.
		return AttackTypeEnum.None;
	}
	
    public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
		if (!abilityActive) {
			return;
		}
	
		if (GameModel.GetHero(parent) != attacker) {
			return;
		}
		
		if (target.cardType!=CardTypeEnum.Ally) {
			return;
		}
		
		// Skips Allies on the wielder's own side.
		if (target.ownerSide == attacker.ownerSide) {
			return;
		}
		
		target.SetOnFire(attacker);
	}
}
