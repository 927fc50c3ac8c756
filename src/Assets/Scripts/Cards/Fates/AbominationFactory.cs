/*
 * Defines a Mage artifact item whose ability takes two targets, chosen in order. The first is an
 * ally card from the owner's hand, and the second is a Homunculus ally in play. GetAbilityTargets
 * switches its candidate list on how many targets are already chosen, and CanUseAbility checks
 * only the first stage. OnUseAbility discards the hand card, buffs the Homunculus if one was
 * chosen, spends durability and clears the targets. StartTargeting empties the list so each use
 * starts at the hand stage.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;


public class AbominationFactory : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Abomination Factory";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType  = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
        parent.durability = 3;
        parent.usesDurability = true;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}

	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> ret = new List<ShadowEraCard>();

        // With no target chosen yet, candidates are allies in hand; after that, they are
        // Homunculus allies on the board that this card may target.
        if (targets.Count == 0)
        {
            for (int i = 0; i < GameModel.HandCount(); i++)
            {
                ShadowEraCard card = GameModel.GetHand(i);
                if (card.cardType == CardTypeEnum.Ally)
                    ret.Add (card);
            }
        }
        else
        {
            for (int i = 0; i < GameModel.AlliesCount(); i++)
            {
                ShadowEraCard card = GameModel.GetAlly(i);
                if (card.cardSubType == CardSubTypeEnum.Homunculus && card.CanBeTargetedBy(parent) == true)
                    ret.Add (card);
            }
        }
		return ret;
	}

	public override bool CanUseAbility ()
	{
        return (GetAbilityTargets().Count > 0);
	}

	public override void OnUseAbility ()
	{
        GameModel.RemoveHand(targets[0]);
        GameModel.AddGraveyard(targets[0]);

        GameModel.OnDiscardFromHand(parent.ownerSide);

        // The buff needs both targets, but with only one target the hand card is still discarded
        // and durability still drops.
        if (targets.Count == 2)
        {
            targets[1].GainBaseAttack(1);
            targets[1].GainHealth(1);
        }

		parent.DecreaseDurability();
		// Clearing here keeps the next use from seeing this use's picks.
		targets.Clear ();
	}

	public override int AbilityCost ()
	{
		return 1;
	}


	public override int NumberOfAbilityTargets ()
	{
		return 2;
	}

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToPlayer();
    }

}
