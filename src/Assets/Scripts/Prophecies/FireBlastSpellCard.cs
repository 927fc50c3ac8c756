/*
 * Defines a spell that takes one enemy ally as its target and deals it 3 fire damage credited to
 * the caster's hero. It then sets every enemy ally on fire.
 */
using UnityEngine;

public class FireBlastSpellCard : SpecificCard {
	public FireBlastSpellCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}

	public override int NumberOfTargets() {
		return 1;
	}

	public override System.Collections.Generic.List<ShadowEraCard> GetTargets() {
		return GetTargets_EnemyAllies();
	}
	
	public override bool CanCast() {
		// The spell can be cast only while at least one enemy ally exists to be targeted.
		return GetTargets().Count > 0;
	}

	public override void OnCast() {
		MoveCastCardToGraveyard();
		targets[0].Damage(3, 0f, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);

		// The loop also visits the damaged target if it is still listed, so the target burns as
		// well.
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i) {
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			card.SetOnFire(GameModel.GetHero());
		}
	}
}
