/*
 * Weapon that gains 1 base attack each time an Ally on the other side is destroyed; destroyed
 * non-Ally cards and the wielder's own allies are ignored.
 */
using UnityEngine;

public class ChainsOfTormentCard : SpecificCard {
	public ChainsOfTormentCard() {}
	public override void Init() {
		parent.cardName = "Chains of Torment";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)(UsableBy.Warrior | UsableBy.Rogue);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 6;
		parent.attack = 1;
		parent.durability = 5;
	}
	 
	public override void OnDestroyed(ShadowEraCard card) {
		if (card.cardType!=CardTypeEnum.Ally) {
			return;
		}
		if (card.ownerSide == parent.ownerSide) {
			return;
		}
		
		// Base attack changes first, and UpdateAttack then recomputes the value in use.
		parent.GainBaseAttack(1);
		parent.UpdateAttack();
	}
}
