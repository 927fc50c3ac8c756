/*
 * Ally that lowers the attack of each enemy ally by 1 while its passive abilities can be used.
 * GetAttackValueChange supplies the -1. UpdateAttack is called on the enemy allies present at
 * cast, and on each enemy summoned later, so their attack is recomputed with the change.
 */
using UnityEngine;

public class Grimghast : SpecificCard {

	public Grimghast ()
	{}
	
	public override void Init ()
	{
		parent.cardName = "Grimghast";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Claw;
	}
	
	public override bool CanCast ()
	{
		return CanCastOnlyOneAlly();
	}

	public override void OnSummoned (ShadowEraCard card)
	{
		if (card.ownerSide != parent.ownerSide)
		{
			card.UpdateAttack();
		}
	}

	public override void OnCast ()
	{
		GameModel.AddAlly(parent);

		for (int i=0; i<GameModel.EnemyAlliesCount(); i++)
		{
			ShadowEraCard c = GameModel.GetEnemyAlly(i);
			c.UpdateAttack();
		}
	}

	public override int GetAttackValueChange (ShadowEraCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
			return 0;

		if (card.ownerSide == parent.ownerSide)
			return 0;

		// Only opposing allies are affected. Other card types on the enemy side return 0.
		if (card.cardType != CardTypeEnum.Ally)
			return 0;

		return -1;
	}
}
