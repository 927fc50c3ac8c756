/*
 * A support that, while it is in the item area, gives its owner's allies +1 attack and ambush, and
 * passes stealth and hidden checks for cards on its own side. The dying flag switches the attack
 * bonus off. OnCast clears dying and refreshes every ally's attack. OnTurnEnd sets dying,
 * refreshes again and then damages the card itself.
 */
using SharpUnit;

public class AmbushSupportCard : SpecificCard {
	/// <summary>
	/// True from turn-end cleanup onward, so GetAttackValueChange returns 0 during the final
	/// refresh.
	/// </summary>
	private bool dying;
	
	public AmbushSupportCard() {
		
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 3;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast() {
		dying = false;
		GameModel.AddItem(parent);
		for (int i=0;i<GameModel.AlliesCount();i++) {
			GameModel.GetAlly(i).UpdateAttack();
		}
	}
	
	public override bool CheckCanUseStealth(ShadowEraCard check) {
		if (check.ownerSide == parent.ownerSide) {
			return true;
		}
		return false;
	}
	
	public override bool CheckCanUseHidden(ShadowEraCard check) {
		if (check.ownerSide == parent.ownerSide) {
			return true;
		}
		return false;
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (dying) {
			return 0;
		}
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		return 1;
	}
	
	public override bool CheckHasAmbush(ShadowEraCard attacker) {
		if (attacker.ownerSide != parent.ownerSide) {
			return false;
		}
		if (attacker.cardType != CardTypeEnum.Ally) {
			return false;
		}
		return true;
	}
	
	public override void OnTurnEnd() {
		// This must be set before the UpdateAttack loop; otherwise allies would recompute with the
		// +1 still included.
		dying = true;
		for (int i=0;i<GameModel.AlliesCount();i++) {
			GameModel.GetAlly(i).UpdateAttack();
		}
		parent.Damage(99);
	}
}
