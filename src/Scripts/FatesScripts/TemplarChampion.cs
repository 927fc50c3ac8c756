/// <summary>
/// Defines an ally that deals 1 Magic damage to each ally on the opposing side whenever another
/// Templar is summoned for the first time on its own side.
/// </summary>
public class TemplarChampion : SpecificCard {
	public TemplarChampion() {}

	public override void Init() {
		parent.cardName = "Templar Champion";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 5;
	}

	public override void OnSummoned(ShadowEraCard card) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return;
		if(card == parent) return;
		if(card.ownerSide != parent.ownerSide) return;
		// summonedAlready filters out allies that re-enter play without a fresh summon, such as
		// TenaciousRebel.
		if(card.summonedAlready) return;
		if(card.cardSubType != CardSubTypeEnum.Templar) return;

		// Because sides are numbered 0 and 1, 1 - ownerSide picks the opposing side.
		for(int i = 0; i < GameModel.AlliesCount(1 - parent.ownerSide); i++) {
			ShadowEraCard ally = GameModel.GetAlly(1 - parent.ownerSide, i);
			ally.Damage(1, 0, parent, false, false, AttackTypeEnum.Magic);
		}
	}
}
