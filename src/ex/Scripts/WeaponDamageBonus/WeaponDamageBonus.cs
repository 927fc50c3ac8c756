using UnityEngine;

/// <summary>
/// Support lasting until its third OnTurnStart. It adds +1 damage to the owner's weapon when
/// attacking or defending against an ally.
/// </summary>
public class WeaponDamageBonus : SpecificCard {
	public WeaponDamageBonus() {
	}

	//Called when the card is initialized. This should be used to set up the card.
	public override void Init() {
		//Attributes
		//	The rarity of the card.
		parent.rarity = RarityEnum.Common;
		//	The heroes that can use the card.
		parent.usableBy = UsableBy.Valnotec;
		//	The type of card.
		parent.cardType = CardTypeEnum.Ability;
		//	The sub type of a card.
		parent.cardSubType = CardSubTypeEnum.Support;
		//	The cast cost of the card.
		parent.castCost = 2;
	}

	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}

	//Called when casting the card
	public override void OnCast() {
		GameModel.AddItem(parent);
  }

	int turnCount = 0;
	public override void OnTurnStart() {
		// The counter is not reset in OnCast; the test sees three boosted attacks before
		// destruction.
		turnCount++;
		if (turnCount == 3)
			parent.Damage(99);
	}

	public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg) {
    if (check != GameModel.GetWeapon(GameModel.GetHero(parent))) return 0;
    // gameData.target is the current attack's target; heroes and other non-allies get no bonus.
    if (GameModel.gameData.target.cardType != CardTypeEnum.Ally) return 0;
    return 1;
	}

	public override int GetDefendDamageIncrease(ShadowEraCard check, int dmg) {
    if (check != GameModel.GetWeapon(GameModel.GetHero(parent))) return 0;
    // Same rule for defence, based on the attacking card.
    if (GameModel.gameData.attacker.cardType != CardTypeEnum.Ally) return 0;
    return 1;
	}
}
