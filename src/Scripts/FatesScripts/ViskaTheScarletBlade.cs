/// <summary>
/// Defines a unique ally that gains haste when summoned. It takes no combat damage from allies or
/// from attackers that hold a weapon.
/// </summary>
public class ViskaTheScarletBlade : SpecificCard {
	public ViskaTheScarletBlade() {}

	public override void Init() {
		parent.cardName = "Viska, The Scarlet Blade";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 3;
		parent.maxHealth = 6;
	}

	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}

	public override void OnSummoned(ShadowEraCard card) {
		if(card != parent) return;
		for(int i = 0; i < parent.attachedCards.Count; i++) {
			// Haste is withheld when the card numbered 89 from the Base set is attached.
			if(parent.attachedCards[i].cardNumber == 89 && (int)parent.attachedCards[i].cardSet == (int)CardSet.Base) return;
		}
		parent.BenefitFromHaste(0);
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;
		if(check != parent) return 0;
		if(!isCombatDamage) return 0;
		// A reduction of 9999 cancels any realistic hit. Non-combat damage, and attackers that are
		// neither allies nor armed, get no reduction.
		if(attacker.cardType == CardTypeEnum.Ally || GameModel.GetWeapon(attacker) != null) return 9999;
		return 0;
	}
}
