/*
 * Rogue attachment ability that takes control of an enemy ally for the rest of the turn. OnCast
 * switches the ally's side unless it is immune to enemy attachments, records that in switched, and
 * attaches itself. At turn end the ally is readied and the attachment damages itself. Detatch
 * switches the ally back only when a switch happened.
 */
using UnityEngine;
using System.Collections.Generic;

public class Coercion : SpecificCard
{
	/// <summary>
	/// Set on every cast. Detatch reads it, so an immune ally that never changed sides is not moved
	/// on detach.
	/// </summary>
	private bool switched = false;
	
	public Coercion() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Coercion";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 5;
	}
	
	public override bool CanCast() {
		return GetTargets().Count > 0;
	}
	
	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> retVal = GetTargets_EnemyAllies_ForAttachment();
		
		// Enemy allies whose CanCast is false are dropped. i is stepped back after RemoveAt so the
		// element that slides into slot i is still checked.
		for (int i = 0; i < retVal.Count; i++) {
			if (!retVal[i].CanCast()) {
				retVal.RemoveAt(i);
				i--;
			}
		}
		
		return retVal;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }
	
	public override void OnDamage (ShadowEraCard damagedCard, DamageInfo di)
	{
		if (damagedCard != parent.attachedTo) {
			return;
		}
		
		if (di.damage < parent.attachedTo.curHealth) {
			return;
		}
	}
	
	public override void OnCast() {
		switched = false;
		if (!GameModel.CheckImmuneToEnemyAttachments(targets[0])) {
			GameModel.SwitchSidesAlly(targets[0], false);
			switched = true;
		}
		
		targets[0].AttachCard(parent);
	}
	
	public override void Detatch(bool dontKill, bool parentLeftPlay) {
		//detatch from whatever this is attatched to
		if (parent.gameObject) {
			parent.gameObject.transform.parent = null;
		}
		// The host is read before the attachment is removed from its list. The side switch is
		// undone last, with parentLeftPlay passed through.
		ShadowEraCard attatchedTo = parent.attachedTo;
		attatchedTo.attachedCards.Remove(parent);
		if (!dontKill) {
			parent.DestroyCard();
		}
		
		if (switched) {
			GameModel.SwitchSidesAlly(attatchedTo, parentLeftPlay);
		}		
	} 
	
	public override void OnTurnEnd ()
	{
		// The controlled ally is set not exhausted, then the attachment takes 99 damage, which
		// leads to Detatch returning the ally.
		parent.attachedTo.SetExhausted(false);
		parent.Damage(99);
	}
}
