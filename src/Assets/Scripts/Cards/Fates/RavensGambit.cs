/*
 * Hunter attachment ability placed on an enemy ally. While attached, it lowers that ally's health
 * by 1 unless the ally is immune to enemy attachments. When it is detached with dontKill false, it
 * draws two cards for the caster before the base detach runs.
 */
using System.Collections.Generic;
using SharpUnit;


public class RavensGambit : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Raven's Gambit";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override bool CanCast ()
	{
		return (GetTargets().Count > 0);
	}

	public override List <ShadowEraCard> GetTargets ()
	{
		return GetTargets_EnemyAllies_ForAttachment();
	}

	public override void StartTargeting ()
	{
		targets.Clear ();
        MoveToCastPosition();
        MoveCameraToEnemy ();
	}

	public override void OnCast ()
	{
		targets[0].AttachCard (parent);
		// Health is refreshed right after attaching so the -1 from GetHealthValueChange applies at
		// once.
		targets[0].UpdateHealth ();
	}

	public override int GetHealthValueChange(ShadowEraCard card)
	{
		if (parent.attachedTo != card)
			return 0;
        if (GameModel.CheckImmuneToEnemyAttachments(card) == true)
            return 0;

		return -1;
	}

	public override void Detatch(bool dontKill, bool parentLeftPlay)
	{
		// When dontKill is true, no cards are drawn; base.Detatch runs in both cases.
		if (dontKill == false)
		{
			GameModel.Draw (parent.ownerSide);
			GameModel.Draw (parent.ownerSide);
		}

		base.Detatch (dontKill, parentLeftPlay);
	}
}
