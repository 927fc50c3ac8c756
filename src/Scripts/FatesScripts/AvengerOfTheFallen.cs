/// <summary>
/// Defines an ally whose attack changes with the game state. GetAttackValueChange adds 1 during its
/// owner's turn, and 3 more once the owner's graveyard holds at least three Templar cards. The
/// engine asks this for many cards, so the method returns 0 for any card other than its own parent.
/// </summary>
public class AvengerOfTheFallen : SpecificCard {
	public AvengerOfTheFallen() {}

	public override void Init() {
		parent.cardName = "Avenger of the Fallen";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 2;
		parent.attack = 0;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Magic;
	}

	public override int GetAttackValueChange(ShadowEraCard card) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;
		if(card != parent) return 0;
		int toReturn = 0;
		if(GameModel.CurSide() == parent.ownerSide) toReturn = 1;

		int numTemplars = 0;
		for(int i = 0; i < GameModel.GraveyardCount(parent.ownerSide); i++) {
			ShadowEraCard potentialTemplar = GameModel.GetGraveyard(parent.ownerSide, i);
			if(potentialTemplar.cardSubType == CardSubTypeEnum.Templar) numTemplars++;
		}
		// Example: with three Templars in the graveyard, the result is 1 + 3 = 4 on the owner's
		// turn and 3 on the opponent's turn.
		if(numTemplars >= 3) toReturn += 3;
		return toReturn;
	}
}
