/*
 * Armor item with no activated ability. At each turn end, every Valnotec ally in GameModel's ally
 * list gains 1 health, and it sets no durability-use flag.
 */
using UnityEngine;

public class HowlfangsBreastplateCard : SpecificCard {

	public HowlfangsBreastplateCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Howlfang's Breastplate";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.durability = 3;
		parent.defense = 1;
	}
	
	public override bool CanCast () {
		return true;
	}
	
	public override void OnTurnEnd() {
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard check = GameModel.GetAlly(i);
			if (check.cardSubType == CardSubTypeEnum.Valnotec) {
				check.GainHealth(1);
			}
		}
	}

}
