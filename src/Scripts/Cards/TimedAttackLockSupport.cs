/*
 * A support that, while in play, makes CanAttack false for allies with castCost 5 or more, and
 * damages itself on the second OnTurnStart after it is cast. OnCast resets turnCounter, so the
 * count restarts on each cast.
 */
using SharpUnit;

public class TimedAttackLockSupport : SpecificCard {
	private int turnCounter;
	
	public TimedAttackLockSupport() {
		
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 4;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast() {
		GameModel.AddItem(parent);
		turnCounter = 0;
	}
	
	public override bool CanAttack(ShadowEraCard check) {
		if (check.cardType != CardTypeEnum.Ally) {
			return true;
		}
		if (check.castCost < 5) {
			return true;
		}
		return false;
	}
	
	public override void OnTurnStart() {
		turnCounter++;
		// Only the exact value 2 triggers the damage; the counter keeps rising afterward.
		if (turnCounter == 2) {
			parent.Damage(99);
		}
	}
}
