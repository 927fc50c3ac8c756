/*
 * Hero whose 5-cost ability sets usedAbility. While the flag is set, the owner's Allies get +2
 * attack and the owner's weapons get +3. The flag is cleared when the next turn starts.
 */
using UnityEngine;

public class RothemHeroCard : SpecificCard {
	public RothemHeroCard() {}
	public override void Init() {
		parent.cardName = "Rothem";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.WarriorAndRogue;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 30;
		parent.usesShadowEnergy = true;
	}

    public override int AbilityCost() {
        return 5;
    }
    public override bool CanUseAbility() {
		return true;
	}

    private bool usedAbility = false;
	
    public override void OnUseAbility() {
        usedAbility = true;
		
		// Only the weapon in play now is refreshed here; weapons summoned later are refreshed in
		// OnSummoned.
		ShadowEraCard weapon = GameModel.GetWeapon(parent);
		if (weapon!=null) {
			weapon.UpdateAttack();
		} 
	}
	
	public override void OnSummoned(ShadowEraCard card) {
		if (usedAbility) {
			if (card.cardSubType == CardSubTypeEnum.Weapon) {
				if (card.ownerSide == parent.ownerSide) {
					card.UpdateAttack();
				}
			}
		}
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (!usedAbility) {
			return 0;
		}
		
		// Cards that are neither Allies nor Weapons get nothing; the weapon test comes first, so a
		// weapon gets 3, never 2.
		if (card.cardType!=CardTypeEnum.Ally && card.cardSubType != CardSubTypeEnum.Weapon) {
			return 0;
		}
		
		if (card.ownerSide!=parent.ownerSide) {
			return 0;
		}
		
		if (card.cardSubType == CardSubTypeEnum.Weapon) {
			return 3;
		}
		
		return 2;
	}
	
	public override void OnTurnStart() {
		usedAbility = false;
	}
}
