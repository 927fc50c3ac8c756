/*
 * Defines an uncommon Human ability costing 1 that takes one item with cast cost 4 or less, from
 * either side, out of play, resets it and adds it to a hand. An item is offered as a target only
 * while the matching hand has room: under 7 cards for enemy items and under 8 for the caster's
 * own.
 */
using UnityEngine;
using System.Collections.Generic;


public class ReturnItemToHandCard : SpecificCard
{
    public ReturnItemToHandCard() { }

	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 1;				
	}

	public override int NumberOfTargets()
		{ return 1; }

	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> flipItems = new List<ShadowEraCard>();
	    ShadowEraCard c = new ShadowEraCard();
		// E.g. with the enemy holding 7 cards, only the caster's own items can be targeted.
		if( GameModel.EnemyHandCount() < 7 )
		{
		for( int i=0; i < GameModel.EnemyItemsCount(); ++i )
		{
		c = GameModel.GetEnemyItem(i);
		if( c.castCost <= 4 )
			flipItems.Add( c );
		}
		}
		if( GameModel.HandCount() < 8 )
		{
		for( int i=0; i < GameModel.ItemsCount(); ++i )
		{
		c = GameModel.GetItem(i);
		if( c.castCost <= 4 )
			flipItems.Add( c );
		}
	  }
		return flipItems;
	}

	public override void StartTargeting()
	{
		MoveToCastPosition();
		targets.Clear();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}

	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}

	public override void OnCast()
	{ 
		// ResetCard runs between leaving the items and entering the hand, so the card reaches the
		// hand reset.
		GameModel.RemoveItem( targets[0] );
		targets[0].ResetCard();
		GameModel.AddHand( targets[0] );
			MoveCastCardToGraveyard();
	}

}
