/*
 * Warrior attachment ability placed on an enemy ally. While attached, it gives that ally -3 attack
 * and -3 health unless the ally is immune to enemy attachments. When it is detached, the hero of
 * the side stored in sideToDamageOnRemoval takes 2 damage. That side is stored at cast and
 * refreshed at turn start, turn end and before any card cast, so it tracks the holder's owner at
 * those points. Detatch unlinks the card, destroys it unless dontKill is set, and recomputes the
 * holder's stats.
 */
using System.Collections.Generic;
using SharpUnit;


public class SpikedBolasStrike : SpecificCard
{
    /// <summary>
    /// We need to remember this in case the card changes sides before this card is detached, we still assume that
    /// it was attached to that characters side.
    /// </summary>
    int sideToDamageOnRemoval;


	public override void Init ()
	{
        parent.cardName = "Spiked Bolas Strike";
        parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}


    public override void OnBeforeCardCast(ShadowEraCard card, bool isAbility)
    {
        sideToDamageOnRemoval = parent.attachedTo.ownerSide;
	}

    public override void OnTurnStart()
    {
        sideToDamageOnRemoval = parent.attachedTo.ownerSide;
    }

    public override void OnTurnEnd()
    {
        sideToDamageOnRemoval = parent.attachedTo.ownerSide;
    }

    public override bool CanCast ()
	{
		return (GetTargets().Count > 0);
	}

	public override List <ShadowEraCard> GetTargets ()
	{
		return GetTargets_EnemyAllies_ForAttachment();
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
		targets[0].AttachCard (parent);
		// Attack and health are both refreshed right after attaching so the two -3 changes apply
		// at once.
		targets[0].UpdateAttack ();
        targets[0].UpdateHealth();

        // Sets the first value of the stored side before any of the refresh hooks has run.
        sideToDamageOnRemoval = targets[0].ownerSide;
    }

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (parent.attachedTo != card)
            return 0;
        if (GameModel.CheckImmuneToEnemyAttachments (parent.attachedTo) == true)
            return 0;

        return -3;
    }

    public override int GetHealthValueChange(ShadowEraCard card)
    {
        if (parent.attachedTo != card)
            return 0;
        if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo) == true)
            return 0;

        return -3;
    }

    public override void Detatch(bool dontKill, bool parentLeftPlay)
    {
        if (parent.gameObject)
            parent.gameObject.transform.parent = null;

        ShadowEraCard card = parent.attachedTo;
        card.attachedCards.Remove(parent);

        if (dontKill == false)
            parent.DestroyCard();
        
        // Recomputed after this card leaves attachedCards so the holder's stats are worked out
        // again without it.
        card.UpdateAttack ();
        card.UpdateHealth();

        // Uses the stored side rather than card.ownerSide, so the hero hit is on the side recorded
        // at the last refresh.
        GameModel.GetHero(sideToDamageOnRemoval).Damage(2, 0.5f, parent);
    }

}
