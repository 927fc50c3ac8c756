/*
 * Attachment for a friendly Valnotec ally that strips the host's existing attachments, then grants
 * +3 attack and ambush while attached. GetTargets excludes allies already carrying a copy. Detatch
 * unlinks the card from its host and destroys it unless dontKill is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ValnotecResilience : SpecificCard
{	
	public ValnotecResilience() {}

	public override void Init ()
	{
		parent.cardName = "Valnotec Resilience";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		
		parent.castCost = 4;
	}
	
	public override bool CanCast ()
	{
		return GetTargets ().Count > 0;
	}
	
	public override void OnCast ()
	{
		// Old attachments are removed before this card is attached; reversing the order would
		// remove this card along with them.
		targets[0].RemoveAttachCards ();
		
		targets[0].AttachCard (parent);
		parent.attachedTo = targets[0];
		
		targets[0].UpdateAttack ();
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets ()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard> ();
		
		for(int i = 0; i < GameModel.AlliesCount (); i++)
		{
			bool cardAlreadyAttached = false;
			ShadowEraCard ally = GameModel.GetAlly (i);
			
			for(int j = 0; j < ally.attachedCards.Count; j++)
			{
				if(ally.attachedCards[j].cardNumber == parent.cardNumber
				   && ally.attachedCards[j].cardSet == parent.cardSet)
				{
					cardAlreadyAttached = true;
				}
			}
			
			// With a null targeter, any check keyed on the targeter's side or type is bypassed;
			// Exaltation's CanBeTargeted, for example, returns true for null.
			if(cardAlreadyAttached == false && ally.CanBeTargetedBy (null)
			   && ally.cardSubType == CardSubTypeEnum.Valnotec)
			{
				targets.Add (ally);
			}
		}
		
		return targets;
	}
	
	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveToCastPosition ();
		MoveCameraToPlayer ();
	}
	
	public override int GetAttackValueChange (ShadowEraCard card)
	{
		int valueChange = 0;
		
		if(card != parent.attachedTo)
			return valueChange;
		
		return 3;
	}
	
	public override void Detatch (bool dontKill, bool parentLeftPlay)
	{
		targets.Clear ();
		
		// The game object is unparented first so it no longer follows the host's transform.
		if(parent.gameObject)
			parent.gameObject.transform.parent = null;
		
		ShadowEraCard attachedCard = parent.attachedTo;
		attachedCard.attachedCards.Remove (parent);
		
		if(dontKill == false)
			parent.DestroyCard ();
	}
	
	public override bool CheckHasAmbush (ShadowEraCard check)
	{
		if(check != parent.attachedTo)
			return false;
		
		return true;
	}
}
