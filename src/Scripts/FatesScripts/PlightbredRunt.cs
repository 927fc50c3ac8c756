/// <summary>
/// Defines an ally that, when discarded from anywhere, gives each ally on its owner's side +1
/// health. Homunculus allies also gain +1 base attack.
/// </summary>
public class PlightbredRunt : SpecificCard {
	public PlightbredRunt() {}

	public override void Init() {
		parent.cardName = "Plightbred Runt";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 1;
		parent.attack = 1;
		parent.maxHealth = 1;
	}

	public override void AfterDiscardedFromAnywhere() {
		for(int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			ally.GainHealth(1);
			if(ally.cardSubType == CardSubTypeEnum.Homunculus) ally.GainBaseAttack(1);
		}
	}
}
