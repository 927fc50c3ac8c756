/*
 * Defines an Ability card that sends one ally back to its original owner's hand. GetTargets builds
 * the list from both sides' allies, skipping allies with steadfast, allies that cannot be targeted
 * and allies whose owner's hand has no room. CanCast and the AI both work from that list. OnCast
 * takes the ally off the board, gives it back to its original owner, puts it in hand, resets it
 * and sends the spell to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;

public class StealAllyCard:SpecificCard
{
	public StealAllyCard()
	{
		
	}
	public override void Init ()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	public override int NumberOfTargets ()
	{
		return 1;
	}
	public override bool CanCast ()
	{
		if(GetTargets().Count > 0)return true;
		return false;
	}
	public override List<ShadowEraCard> GetTargets ()
	{
		List<ShadowEraCard> lstOut = new List<ShadowEraCard>();
		for(int index = 0; index < GameModel.AlliesCount(); index++)
		{
			//Add friendly allies in hand limit
			ShadowEraCard check = GameModel.GetAlly(index);
			if(GameModel.CheckHasSteadfast(check))continue;
			if(!check.CanBeTargetedBy(parent))continue;
			
			// An ally that originally belongs to the caster is checked with HandCount()-1 against
			// the caster's max hand size, while other allies are checked with their original
			// owner's full hand count.
			if(check.originalOwner == parent.ownerSide)
			{
				if(GameModel.HandCount()-1 < GameModel.MaxHandSize())
				{
					lstOut.Add(check);
				}
			}
			else
			{
				if(GameModel.HandCount(check.originalOwner) < GameModel.MaxHandSize(check.originalOwner))
				{
					lstOut.Add(check);
				}
			}
		}
		for(int index = 0; index < GameModel.EnemyAlliesCount(); index++)
		{
			//Add enemy allies in hand limit
			ShadowEraCard check = GameModel.GetEnemyAlly(index);
			if(GameModel.CheckHasSteadfast(check))continue;

			// For enemy allies, targeting is checked together with the hand-room check. The
			// caster's own former allies again get the minus-one allowance.
			if(check.originalOwner == parent.ownerSide)
			{
				if(check.CanBeTargetedBy(parent) && GameModel.HandCount(check.originalOwner) - 1 < GameModel.MaxHandSize(check.originalOwner))
				{
					lstOut.Add(check);
				}
			}
			else
			{
				if(check.CanBeTargetedBy(parent) && GameModel.HandCount(check.originalOwner) < GameModel.MaxHandSize(check.originalOwner))
				{
					lstOut.Add(check);
				}
			}
		}
		return lstOut;
	}
	public override void StartTargeting ()
	{
		targets.Clear();
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}
	public override void OnCast ()
	{
		BlockInput(1f);
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		GameModel.RemoveAlly(targets[0]);
		// The owner is restored before AddHand, so that call sees the original owner. The card is
		// reset after it is already in hand.
		targets[0].ownerSide = targets[0].originalOwner;
		GameModel.AddHand(targets[0]);
		targets[0].ResetCard();
		MoveCastCardToGraveyard();
		BlockInput(1f);
	}
	public override float AI_ActionScore ()
	{
		// If CanCast has passed, the target list is not empty, so the target picked below is not
		// null.
		if(!CanCast())return -100f;
		if(GameModel.EnemyAlliesCount() == 0)return -100f;
		
		ShadowEraCard aiTarget = AI_PickBestTarget();
		// Targets costing 2 or less are not worth the card, which then scores -100.
		if(aiTarget.castCost <= 2)return -100f;
		
		return 50f;
	}
	public override ShadowEraCard AI_PickBestTarget()
	{
		List<ShadowEraCard> lstTargets = GetTargets();
		ShadowEraCard bestTarget = null;
		// The score starts at -999, so the first candidate with any usual attack-plus-health score
		// replaces it. Ties keep the earlier candidate.
		int bestValue = -999;
		for(int index = 0; index < lstTargets.Count; index++)
		{
			int targetValue = 0;
			// An opposing ally scores attack plus health only while it can attack, and a friendly
			// ally only while it cannot. Every other candidate scores 0.
			if(lstTargets[index].ownerSide != parent.ownerSide)
			{
				if(lstTargets[index].isCanAttack)
				{
						targetValue = lstTargets[index].attack + lstTargets[index].curHealth;
				}
			}
			else
			{
				if(!lstTargets[index].isCanAttack)
				{				
					targetValue = lstTargets[index].attack + lstTargets[index].curHealth;
				}
			}
			if(targetValue > bestValue)
			{
				bestValue = targetValue;
				bestTarget = lstTargets[index];
			}
		}
		
		return bestTarget;
	}
}
