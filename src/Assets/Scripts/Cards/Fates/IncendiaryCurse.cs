/*
 * Mage attachment ability placed on an enemy artifact. At each turn start it deals 1 fire damage
 * to the hero of the side that owns the attached card. When it is detached, it deals 3 fire damage
 * to that hero.
 */
using System.Collections.Generic;
using SharpUnit;


public class IncendiaryCurse : SpecificCard
{
	public override void Init ()
	{
        parent.cardName = "Incendiary Curse";
        parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}

	public override bool CanCast ()
	{
		return (GetTargets().Count > 0);
	}

	public override List <ShadowEraCard> GetTargets ()
	{
		return GetTargets_AllEnemyArtifacts_ForAttachment ();
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override void StartTargeting ()
	{
		targets.Clear ();
		MoveToCastPosition ();
		MoveCameraToEnemy ();
	}

	public override void OnCast ()
	{
		targets [0].AttachCard (parent);
		// attachedTo is set here because OnTurnStart and Detatch both look up the holder's side
		// through it.
		parent.attachedTo = targets [0];
	}

	public override void OnTurnStart ()
	{
        GameModel.GetHero (parent.attachedTo.ownerSide).Damage (1, 0.5f, parent, false, false, AttackTypeEnum.Fire);
	}
	
	public override void Detatch(bool dontKill, bool parentLeftPlay)
	{
        // The attachment's game object is unparented first so it stops following the holder's
        // transform.
        if (parent.gameObject)
            parent.gameObject.transform.parent = null;

		// The holder is read before this card is removed from its attachedCards, and the hero is
		// looked up from the holder's current owner side.
		ShadowEraCard card = parent.attachedTo;
		card.attachedCards.Remove (parent);
        if (!dontKill)
			parent.DestroyCard ();

        GameModel.GetHero (card.ownerSide).Damage(3, 0.5f, parent, false, false, AttackTypeEnum.Fire);
	}
}
