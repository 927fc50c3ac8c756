/*
 * Ability that moves cards from the enemy graveyard into a deck and deals 1 damage to the moved
 * card's owner hero each time; one cast can resolve twice. The partOneDone flag carries state
 * between the two resolutions. After the first, the card queues itself again so targeting reopens.
 * Cancelling, which is shown as Done, or a second resolution clears the flag and sends the card to
 * the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReduxChannel : SpecificCard
{	
	/// <summary>
	/// True between the first and second resolution of one cast; reset on cancel and after the
	/// second.
	/// </summary>
	bool partOneDone;
	
	public ReduxChannel() {}

	public override void Init ()
	{
		parent.cardName = "Redux Channel";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets ()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard> ();
		
		for(int i = 0; i < GameModel.EnemyGraveyardCount(); i++)
		{
			ShadowEraCard card = GameModel.GetEnemyGraveyard (i);
			
			if(card.CanBeTargetedBy(parent))
			{
				targets.Add (card);
			}
		}
		
		return targets;
	}
	
	public override bool OnCanceled ()
	{	
		partOneDone = false;
		
		MoveCastCardToGraveyard ();
		
		return false;
	}
	
	public override bool ShowDoneInsteadOfCancel ()
	{
		return true;
	}
	
	public override void StartTargeting ()
	{
		ClearTargets ();
		MoveToCastPosition ();
	}
	
	public override void OnCast ()
	{
		GraveyardListDisplay.CloseGraveyard ();
		
		if(partOneDone == false)
		{
			GameModel.RemoveGraveyard (targets[0]);
			GameModel.AddDeck (targets[0]);
			
			partOneDone = true;
			
			// If another card is already queued, this card goes into prevClickedCard instead of
			// overwriting the queue.
			if(GameController.queuedClickedCard != null)
				GameController.prevClickedCard = parent;
			else
				GameController.queuedClickedCard = parent;
			
			GameModel.GetHero (targets[0].ownerSide).Damage (1, 0.5f, GameModel.GetHero ());
		}
		else
		{
			GameModel.RemoveGraveyard (targets[0]);
			GameModel.AddDeck (targets[0]);
			
			partOneDone = false;
			
			GameModel.GetHero (targets[0].ownerSide).Damage (1, 0.5f, GameModel.GetHero ());
			
			MoveCastCardToGraveyard ();
		}
	}

	public override bool CanCast ()
	{
		if(GameModel.isSimulating)
			return false;

		return GetTargets().Count > 0;
	}
}
