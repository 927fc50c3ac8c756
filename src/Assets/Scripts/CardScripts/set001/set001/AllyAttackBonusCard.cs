/*
 * An ally that, while its passive abilities are usable and only on its owner's turn, adds 1 attack
 * to every ally on its owner's side, itself included. Casting is gated by CanCastOnlyOneAlly.
 */
using UnityEngine;

public class AllyAttackBonusCard : SpecificCard {
	
	public AllyAttackBonusCard ()
	{
		
	}
	
	public override void Init()
	{
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 4;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}
		// The bonus depends on whose turn it is, so it disappears on the other side's turn and
		// comes back on the owner's.
		if (GameModel.CurSide() != parent.ownerSide)
		{
			return 0;
		}
		if (card.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}
		if (card.ownerSide != parent.ownerSide)
		{
			return 0;
		}
		
		return 1;
	}
}
