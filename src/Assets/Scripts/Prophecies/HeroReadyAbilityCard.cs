/*
 * Defines an ability that can be cast only while the combat flag says the hero killed an ally, and
 * that readies the hero again.
 */
using UnityEngine;

public class HeroReadyAbilityCard : SpecificCard {
	public HeroReadyAbilityCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override bool CanCast() {
		return GameModel.gameData.heroKilledAllyDuringCombat;
	}

	public override void OnCast() {
		MoveCastCardToGraveyard();

		GameModel.GetHero().MakeReadied();
	}
}
