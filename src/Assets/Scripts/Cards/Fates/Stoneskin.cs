/*
 * Mage attachment ability placed on a friendly ally. The ally takes 1 less damage from each hit.
 * The first time an opponent's cast or activated ability selects that ally, the cast is cancelled
 * and Stoneskin destroys itself with 99 damage.
 */
using System.Collections.Generic;
using SharpUnit;


public class Stoneskin : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Stoneskin";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override void StartTargeting ()
	{
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override bool CanCast ()
	{
		return (GetTargets().Count > 0);
	}

	public override List<ShadowEraCard> GetTargets ()
	{
        return GetTargets_FriendlyAllies_ForAttachment();
	}

	public override void OnCast ()
	{
        targets[0].AttachCard(parent);
	}

    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        // A flat 1 whatever the damage type or amount, so 3 damage becomes 2.
        if (parent.attachedTo != check)
            return 0;
        
		return 1;
    }

	public override void OnBeforeCardCast (ShadowEraCard card, bool isAbility)
	{
		if (GameModel.gameData.cancelCast)
			return;
		if (card.ownerSide == parent.ownerSide)
			return;
        if (card.cardScript.SelectedTargetsContains(parent.attachedTo) == false)
            return;
		if (GameModel.gameData.trapTriggered == true)
			return;
		// Lets through cards that are neither Ability cards nor activated uses and that take no
		// targets.
		if (isAbility == false && card.cardType != CardTypeEnum.Ability && card.NumberOfTargets () == 0)
			return;

		GameModel.gameData.cancelCast = true;
		card.ClearTargets ();

		// How a cancelled card is handled depends on its kind. An Ability card goes to its
		// original owner's graveyard, and any other card still gets OnCast with its targets
		// cleared. An activated ability is marked exhausted instead.
		if (isAbility == false)
		{
			if (card.cardType == CardTypeEnum.Ability)
			{
				card.ownerSide = card.originalOwner;
				GameModel.AddGraveyard (card);
			}
			else
			{
				card.OnCast ();
			}
		}
		else
		{
			card.SetAbilityExhausted (true);
		}

        parent.Damage (99);
	}
}
