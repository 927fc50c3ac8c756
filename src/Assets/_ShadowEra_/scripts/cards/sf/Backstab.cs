/*
 * Rogue attachment ability cast on a friendly ally. While attached, the ally gets +2 attack and
 * reports ambush. The attachment damages itself for 99 at the next turn start, so both effects
 * last only until then. If summonedAlready is false, casting also draws a card for the owner.
 */
using UnityEngine;
using System.Collections.Generic; 

public class Backstab : SpecificCard
{
	public Backstab() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Backstab";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}

	public override void StartTargeting() {
        MoveToCastPosition();
        targets.Clear();
        MoveCameraToPlayer();
    }
	
	public override bool CanCast() {
		return GetTargets().Count > 0;
	}
	
	public override void OnCast() {
		if (!parent.summonedAlready) {
			GameModel.Draw(parent.ownerSide);
		}
		targets[0].AttachCard(parent);
		// Attack is recalculated after attaching so that GetAttackValueChange below is counted
		// into the ally's attack.
		targets[0].UpdateAttack();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		// Only the card stored in parent.attachedTo gets the bonus. Example: host at 3 attack
		// reads 5, and every other card gets 0.
		if (card != parent.attachedTo) {
			return 0;
		}
		return 2;
	}
	
	public override bool CheckHasAmbush (ShadowEraCard attacker)
	{
		// Ambush is reported only for the host itself.
		if (attacker != parent.attachedTo) {
			return false;
		}
		return true;
	}

	public override void OnTurnStart ()
	{
		parent.Damage(99, 0);
	}
}
