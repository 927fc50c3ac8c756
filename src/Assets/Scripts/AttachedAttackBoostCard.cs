/*
 * Attaches to a friendly ally and raises its attack: by 2 while it is its side's only ally,
 * otherwise by 1. The host also counts as a defender. The bonus is recomputed through UpdateAttack
 * on the host, and the private destroyed flag zeroes it once the card is detached or expires at
 * turn start.
 */
using System.Collections.Generic;

public class AttachedAttackBoostCard : SpecificCard
{

	public override void Init()
	{
		parent.rarity 	   = RarityEnum.Common;
		parent.usableBy    = UsableBy.Warrior;
		parent.cardType    = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost    = 1;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}

	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override void OnCast()
	{
		// Reset on each cast so that a card which earlier expired gives its bonus again.
		destroyed	= false;
		targets[0].AttachCard(parent);
		targets[0].UpdateAttack();
	}

	public override bool CheckIsDefender(ShadowEraCard checkCard, ShadowEraCard attacker)
	{
		if (checkCard != parent.attachedTo) {return false;}
		return true;
	}

	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if (destroyed) {return 0;}
		if (card != parent.attachedTo) {return 0;}
		// For example, with the host alone on its side the bonus is +2; after a second ally is
		// summoned it drops to +1.
		if (GameModel.AlliesCount(parent.attachedTo.ownerSide) == 1) {
			return 2;
		}
		return 1;
	}

	/// <summary>
	/// Set by Detatch and OnTurnStart before the host's attack is recomputed, so the recomputation
	/// already sees a zero bonus.
	/// </summary>
	private bool destroyed;

	public override void Detatch(bool dontKill, bool parentLeftPlay)
	{
		if (parent.gameObject) {
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard card = parent.attachedTo;
		// Removed from the host's list before UpdateAttack runs, so the host's new attack leaves
		// this card out.
		card.attachedCards.Remove(parent);
		destroyed	= true;
		if (dontKill == false) {
			parent.DestroyCard();
		}
		card.UpdateAttack();
	}

	public override void OnTurnStart()
	{
		destroyed = true;
		parent.Damage(99);
	}

	public override void OnSummoned(ShadowEraCard card)
	{
		if (parent.attachedTo != null) {
			parent.attachedTo.UpdateAttack();
		}
	}

}
