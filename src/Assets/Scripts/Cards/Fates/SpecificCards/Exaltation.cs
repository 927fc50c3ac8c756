/*
 * Attachment ability placed on a friendly ally that gives it +4 attack, +4 health and steadfast
 * while attached. Each bonus query compares its card with parent.attachedTo, so any other card
 * gets nothing. OnCast refreshes attack and health right after attaching so the bonuses take
 * effect at once. It also restricts which opposing cards may target.
 */
using UnityEngine;
using System.Collections.Generic;

public class Exaltation : SpecificCard
{	
	public Exaltation() {}

	public override void Init ()
	{
		parent.cardName = "Exaltation";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		
		parent.castCost = 6;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override bool CanCast ()
	{
		if(GetTargets ().Count == 0)
			return false;
		
		return true;
	}
		
	public override List<ShadowEraCard> GetTargets ()
	{
		return GetTargets_FriendlyAllies_ForAttachment ();
	}
	
	public override void StartTargeting ()
	{
		MoveToCastPosition ();
		
		MoveCameraToPlayer ();
	}
	
	public override void OnCast ()
	{
		targets[0].AttachCard (parent);
		targets[0].UpdateAttack ();
		targets[0].UpdateHealth ();
	}

	
	public override int GetHealthValueChange (ShadowEraCard card)
	{
		if(card != parent.attachedTo)
			return 0;

		return 4;
	}
	
	public override int GetAttackValueChange (ShadowEraCard card)
	{
		if(card != parent.attachedTo)
			return 0;

		return 4;
	}
	
	public override bool CheckHasSteadfast (ShadowEraCard check)
	{
		if(check != parent.attachedTo)
			return false;
		
		return true;
	}
	
	/// <summary>
	/// A null targeter or a card from the same side may always target; an opposing card is refused
	/// only when it is an attachment ability.
	/// </summary>
	public override bool CanBeTargeted (ShadowEraCard cardBeingTargeted, ShadowEraCard targeter)
	{
		if(targeter == null)
			return true;

		if(targeter.ownerSide == parent.ownerSide)
			return true;
		
		if(targeter.cardType == CardTypeEnum.Ability
			&& targeter.cardSubType == CardSubTypeEnum.Attachment)
			return false;

		return true;
	}
}
