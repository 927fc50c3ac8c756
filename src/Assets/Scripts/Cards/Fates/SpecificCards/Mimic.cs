/*
 * Ability that lets the player pick an ability costing 3 or less from either graveyard and cast it
 * as their own. GetTargets scans both graveyards and skips other copies of this card. OnCast
 * removes the chosen card from its graveyard, gives it to the caster and queues it as the next
 * clicked card. It then marks this card, and the chosen card when it has no subtype, for exile.
 */
using UnityEngine;
using System.Collections.Generic;

public class Mimic : SpecificCard
{	
	public Mimic() {}

	public override void Init ()
	{
		parent.cardName = "Mimic";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets ()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard> ();
		
		for(int i = 0; i < GameModel.GraveyardCount(); i++)
		{
			ShadowEraCard card = GameModel.GetGraveyard (i);
			
			if(card.cardNumber == parent.cardNumber && card.cardSet == parent.cardSet)
				continue;
			
			if(card.cardType == CardTypeEnum.Ability && card.CanBeTargetedBy(parent) && card.castCost <= 3 && card.CanCast ())
			{
				targets.Add (card);
			}
		}
		
		for(int i = 0; i < GameModel.EnemyGraveyardCount(); i++)
		{
			ShadowEraCard card = GameModel.GetEnemyGraveyard (i);
			
			if(card.cardNumber == parent.cardNumber && card.cardSet == parent.cardSet)
				continue;
			
			// An enemy card's targeting and CanCast checks are run as if it belonged to the
			// caster, then its owner is restored so the scan changes nothing.
			int ownerSide = card.ownerSide;
			card.ownerSide = parent.ownerSide;
			
			if(card.cardType == CardTypeEnum.Ability && card.CanBeTargetedBy(parent) && card.castCost <= 3 && card.CanCast ())
			{
				targets.Add (card);
			}
			
			card.ownerSide = ownerSide;
		}
				
		return targets;
	}
	
	public override void StartTargeting ()
	{
		ClearTargets ();
		MoveToCastPosition ();
	}
	
	public override void OnCast ()
	{
		GraveyardListDisplay.CloseGraveyard ();
		
		GameModel.RemoveGraveyard (targets[0]);
		targets[0].ownerSide = parent.ownerSide;
		
		GameController.queuedClickedCard = targets[0];
		
		if(targets[0].cardSubType == CardSubTypeEnum.None)
			targets[0].exileWhenMovedToGraveyard = true;
		
		parent.exileWhenMovedToGraveyard = true;

		MoveCastCardToGraveyard ();
	}

	public override bool CanCast ()
	{
		if(GameModel.isSimulating)
			return false;

		return GetTargets ().Count > 0;
	}
}
