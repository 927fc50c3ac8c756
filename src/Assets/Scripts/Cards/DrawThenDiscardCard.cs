/*
 * An artifact item whose 3-cost ability runs in two steps. The first use draws two cards for the
 * owner. The second use discards one card that was not in the hand when the first step began.
 * partOneDone records which step comes next and is cleared at each turn start. handCards holds the
 * snapshot of the hand taken in step one, and GetAbilityTargets uses it to offer only cards added
 * since. The ability cannot be canceled and is never offered while the model is simulating.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SharpUnit;

public class DrawThenDiscardCard : SpecificCard
{
	private bool partOneDone;
	private List<ShadowEraCard> handCards;

	public DrawThenDiscardCard() : base(){}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
	}

	public override void OnTurnStart()
	{
		partOneDone = false;
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
	
	public override bool CanCast ()
	{		
		return CanCastOnlyOneItem();
	}

	public override int AbilityCost()
	{
		return 3;
	}

	public override bool CanBeCanceled()
	{
		return false;
	}

	public override int NumberOfAbilityTargets()
	{
		// Step one takes no target and step two takes one, so the target count follows
		// partOneDone.
		if(GameModel.isSimulating)
			return 0;
		
		if(!partOneDone)
			return 0;
		
		return 1;
	}
	
	public override bool CanUseAbility()
	{
		if(GameModel.isSimulating)
			return false;

		if(!partOneDone)
		{
			// Step one needs room for two more cards. If MaxHandSize() returns 7, a hand of 6 is
			// refused and a hand of 5 is allowed. The deck must also hold at least 2 cards.
			if(GameModel.HandCount() > GameModel.MaxHandSize()-2)
				return false;
			
			if(GameModel.DeckCount() < 2)
				return false;	
		}

		return true;
	}
	
	public override void StartTargeting ()
	{
		MoveToCastPosition ();
		MoveCameraToPlayer ();
	}

	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> allTargets = new List<ShadowEraCard>();
		
		for(int i=0; i < GameModel.HandCount(); i++)
		{
			// handCards is only filled by step one, so this list is only meaningful during step
			// two.
			if(!handCards.Contains(GameModel.GetHand(i)))
				allTargets.Add(GameModel.GetHand(i));
		}
		
		return allTargets;
	}
	
	public override void OnUseAbility()
	{
		if(!partOneDone)
		{
			// The hand is snapshotted before the two draws, so the draws themselves are what step
			// two can discard.
			handCards = new List<ShadowEraCard>();
			for(int i=0;i<GameModel.HandCount();i++)
				handCards.Add(GameModel.GetHand(i));
			
			GameModel.Draw(parent.ownerSide);
			GameModel.Draw(parent.ownerSide);
			
			partOneDone = true;
			// Sets this card as GameController's queued clicked card right after the draws, while
			// partOneDone is already true.
			GameController.queuedClickedCard = parent;
		}
		else
		{
			GameModel.RemoveHand(targets[0]);
			GameModel.AddGraveyard(targets[0]);
			// The discard is reported for the current side, and the flag is set back to step one
			// for the next use.
			GameModel.OnDiscardFromHand(GameModel.CurSide());
			partOneDone = false;
		}
	}
}
