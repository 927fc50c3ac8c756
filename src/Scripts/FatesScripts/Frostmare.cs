/// <summary>
/// Defines an ally that gains haste when summoned. It costs 1 less to summon while EnemyAlliesCount
/// exceeds AlliesCount.
/// </summary>
public class Frostmare : SpecificCard {
	public Frostmare() {}

	public override void Init() {
		parent.cardName = "Frostmare";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Undead;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 2;
		parent.attackType = AttackTypeEnum.Ice;
	}

	public override void OnSummoned(ShadowEraCard card) {
		if(card != parent) return;
		for(int i = 0; i < parent.attachedCards.Count; i++) {
			// Haste is withheld when the card numbered 89 from the Base set is attached.
			if(parent.attachedCards[i].cardNumber == 89 && (int)parent.attachedCards[i].cardSet == (int)CardSet.Base) return;
		}
		parent.BenefitFromHaste(0);
	}

	public override int GetSummoningCostIncrease(ShadowEraCard card) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;
		if(card != parent) return 0;
		if(GameModel.EnemyAlliesCount() <= GameModel.AlliesCount()) return 0;
		// A negative increase lowers the cost. For example, 1 enemy ally against 0 gives -1, so a
		// cost of 2 becomes 1.
		return -1;
	}
}
