/// <summary>
/// Defines an ally that, when summoned, mills the top card of its own deck and then of the enemy
/// deck. It gains +1 attack and +1 health at most once if either milled card is an ally. An empty
/// deck instead deals 1 EmptyDeck damage to that side's hero. hadBuff records whether the gain
/// happened, so OnRevived can grant it again.
/// </summary>
public class Doomsayer : SpecificCard {
	public Doomsayer() {}

	/// <summary>
	/// Set at the end of OnSummoned and cleared by OnRevived, so one revival regains the buff only
	/// once.
	/// </summary>
	private bool hadBuff = false;

	public override void Init() {
		parent.cardName = "Doomsayer";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Undead;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
	}

	public override void OnSummoned(ShadowEraCard card) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return;
		if(card != parent) return;
		bool buff = false;
		if(GameModel.DeckCount() > 0) {
			// The top card sits at the last index, so DeckCount() - 1 picks it.
			ShadowEraCard discarding = GameModel.GetDeck(GameModel.DeckCount() - 1);
			GameModel.RemoveDeck(discarding);
			GameModel.AddGraveyard(discarding);
			if(discarding.cardType == CardTypeEnum.Ally) {
				buff = true;
				parent.GainBaseAttack(1);
				parent.GainHealth(1);
			}
			GameModel.OnDiscardFromDeck(discarding.ownerSide);
		}
		else {
			ShadowEraCard hero = GameModel.GetHero();
			if(hero != null) hero.Damage(1, 0, null, false, true, AttackTypeEnum.EmptyDeck);
		}

		if(GameModel.EnemyDeckCount() > 0) {
			ShadowEraCard discarding = GameModel.GetEnemyDeck(GameModel.EnemyDeckCount() - 1);
			GameModel.RemoveDeck(discarding);
			GameModel.AddGraveyard(discarding);
			// The !buff check keeps the total gain at +1/+1 even when both milled cards are
			// allies.
			if(discarding.cardType == CardTypeEnum.Ally && !buff) {
				parent.GainBaseAttack(1);
				parent.GainHealth(1);
				buff = true;
			}
			GameModel.OnDiscardFromDeck(discarding.ownerSide);
		}
		else {
			ShadowEraCard hero = GameModel.GetEnemyHero();
			if(hero != null) hero.Damage(1, 0, null, false, true, AttackTypeEnum.EmptyDeck);
		}
		hadBuff = buff;
	}

	public override void OnRevived() {
		if(hadBuff) {
			parent.GainBaseAttack(1);
			parent.GainHealth(1);
			hadBuff = false;
		}
	}
}
