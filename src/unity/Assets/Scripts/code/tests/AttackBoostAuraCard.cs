/*
 * Sets up an uncommon Shadow support ability costing 3 that, once cast, stays among the items and
 * gives each ally on its owner's side 2 extra attack. OnCast, OnSummoned, ChangeControl and
 * OnKilled make the affected cards recompute their attack. GetAttackValueChange reports the +2
 * until the killed flag is set, and then reports 0. The card destroys itself when the turn ends.
 */
using UnityEngine;


public class AttackBoostAuraCard : SpecificCard
{
	/// <summary>
	/// Set by OnKilled before the recompute so GetAttackValueChange drops the bonus; cleared again
	/// on each cast.
	/// </summary>
	private bool killed;

    public AttackBoostAuraCard() { }

	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 3;				
	}

		public override bool CanCast()
		{ 
			// Refuses the cast while the current items already hold any card numbered 141 in set
			// 0.
			for( int i=0; i < GameModel.ItemsCount(); ++i )
			{
				if( GameModel.GetItem(i).cardNumber == 141
				 && GameModel.GetItem(i).cardSet == 0 )
						return false;
			}
			return true; 
		}

		public override void OnCast()
		{
		killed = false;
		GameModel.AddItem( parent );
			for( int i=0; i < GameModel.AlliesCount(); i++ )
			{
			ShadowEraCard c = GameModel.GetAlly(i);
			c.UpdateAttack();
			}
		}

		public override void OnSummoned( ShadowEraCard card )
		{
			if( card.ownerSide == parent.ownerSide )
			{
				card.UpdateAttack();
			}
		}

			public override void ChangeControl( ShadowEraCard card )
		{
			card.UpdateAttack();	
		}

				public override void OnTurnEnd()
					{
						parent.DestroyCard();
					}

				public override void OnKilled()
				{
					killed = true;
					// update attacks for the owner's allies
					int curSide = GameModel.CurSide();
					GameModel.SetCurSide( parent.ownerSide );
					for( int i=0; i < GameModel.AlliesCount(); i++ )
					{
					ShadowEraCard c = GameModel.GetAlly(i);
					c.UpdateAttack();
					}
					GameModel.SetCurSide(curSide);
				}

		public override int GetAttackValueChange(ShadowEraCard card)
		{
			if( killed )
				return 0;
			if( card.ownerSide != parent.ownerSide )
				return 0;
			if( card.cardType != CardTypeEnum.Ally )
				return 0;
			return 2;
		}

		public override float AI_ActionScore() 
		{ 
		if( !CanCast() )
			return -100;

		int count = 0;
		for( int i=0; i < GameModel.AlliesCount(); ++i )
		{
			ShadowEraCard c = GameModel.GetAlly(i);
			if( !c.isExhausted && c.CanAttack() )
				count++;
		}

		// With no ally ready to attack the card scores -100; otherwise 2 per ready ally over 3,
		// e.g. 3 ready allies give 6 / 3 = 2.0.
		if( count == 0 )
			return -100.0f;

		float value = count*2;
		return value / 3.0f;
		}
}
