/// <summary>
/// Defines an ally that stays ready after its first attack in a turn and exhausts only once its
/// attackCount reaches 2.
/// </summary>
public class Irina : SpecificCard {
	public Irina() {}

	public override void Init() {
		parent.cardName = "Irina";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 5;
	}

	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}

	public override bool CheckShouldExhaustAfterAttack(ShadowEraCard check) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return true;
		if(parent != check) return true;
		// With an attackCount of 1 this returns false, so a second attack is allowed.
		if(check.attackCount >= 2) return true;
		return false;
	}
}
