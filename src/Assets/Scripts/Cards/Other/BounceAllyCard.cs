/*
 * Sets up a Shadow ally that, on cast, can return one ally with cast cost 3 or less from either
 * side to its original owner's hand, then enters play itself. GetTargets builds the candidate
 * list. StartTargeting clears earlier picks and moves the card and camera into view. OnCast then
 * acts on the single chosen target.
 */
using UnityEngine;
using System.Collections.Generic;

public class BounceAllyCard : SpecificCard
{
	public BounceAllyCard()
		: base()
	{	
	}

	public override void Init()
	{
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Ice;
		parent.castCost = 5;
		
		parent.attack = 2;
		parent.maxHealth = 5;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override bool CanCast()
	{
		return true;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		// These are per-side hand limits indexed by side number, and the caster's side gets one
		// extra slot.
		int[] maxHandSize = new int[2] { GameModel.MaxHandSize(0), GameModel.MaxHandSize(1) };
		maxHandSize[parent.ownerSide]++;
		
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		
		// First compile a list of possible allies
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetAlly(i);
            
            // The limit is looked up by originalOwner, not the current side, since that is the
            // hand the card goes back to.
            if (card.castCost <= 3 && GameModel.HandCount(card.originalOwner) < maxHandSize[card.originalOwner]
				&& card.CanBeTargetedBy(parent) && CanReturnToOwnersHand(card, parent.ownerSide))
			{
            	list.Add(card);
           	}
		}
		
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
            
			if (card.castCost <= 3 && GameModel.HandCount(card.originalOwner) < maxHandSize[card.originalOwner]
				&& card.CanBeTargetedBy(parent) && CanReturnToOwnersHand(card, parent.ownerSide))
			{
            	list.Add(card);
           	}
		}
		
		return list;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}

	public override void OnCast()
	{
		if (targets.Count == 1 && targets[0] != null)
		{
			GameModel.RemoveAlly(targets[0]);
			// Ownership is restored before AddHand so the card goes back to its original owner
			// even if another side held it.
			targets[0].ownerSide = targets[0].originalOwner;
			GameModel.AddHand(targets[0]);
			targets[0].ResetCard();
		}
		
		// The ally enters play even when no valid target was chosen.
		GameModel.AddAlly(parent);
	}
}
