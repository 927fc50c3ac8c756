/// <summary>
/// Defines an ally that, whenever it is discarded from anywhere, leaves the graveyard and returns
/// to play as an ally.
/// </summary>
public class TenaciousRebel : SpecificCard {
	public TenaciousRebel() {}

	public override void Init() {
		parent.cardName = "Tenacious Rebel";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
	}

	public override void AfterDiscardedFromAnywhere() {
		GameModel.RemoveGraveyard(parent);
		// Set before re-adding the card, so summon listeners that check it, such as
		// TemplarChampion, skip it.
		parent.summonedAlready = true;
		GameModel.AddAllyWithoutSummoning(parent);
	}
}
