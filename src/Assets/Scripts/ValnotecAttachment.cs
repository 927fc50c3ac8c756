/*
 * Attachment that gives one of the caster's Valnotec-subtype allies +2 attack and +3 health while
 * it is attached. When it comes off, every living ally of its owner gains 1 health. An ally that
 * already holds a card 120 from the Base set is not a target, and the tests build this card as
 * 120.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ValnotecAttachment : SpecificCard
{
	public ValnotecAttachment()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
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
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(i);
			if (ally.cardSubType == CardSubTypeEnum.Valnotec)
			{
				bool hasBellows = false;
				for (int a = 0; a < ally.attachedCards.Count; a++)
				{
					if (ally.attachedCards[a].cardNumber == 120 && ally.attachedCards[a].cardSet == CardSet.Base)
					{
						hasBellows = true;
					}
				}
				if (!hasBellows)
				{
					validTargets.Add(ally);
				}
			}
		}
		
		return validTargets;
	}
	
	public override void StartTargeting()
	{
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		parent.attachedTo = targets[0];
		// The bonus comes from the value-change methods, which check attachedCards, so the stats
		// are recomputed only after AttachCard.
		parent.attachedTo.UpdateAttack();
		parent.attachedTo.UpdateHealth();
		
		DoEffect("sfx/PriestBuff", targets[0], 3.0f);
	}

	public override void Detatch(bool dontKill, bool parentLeftPlay)
	{
		if (parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}
		
		ShadowEraCard detatchTarget = parent.attachedTo;
		// Removed before the recompute so the +2/+3 falls away. The recompute is skipped for a
		// dead or discarded ally.
		detatchTarget.attachedCards.Remove(parent);
		
		if (detatchTarget.curHealth > 0 && !GameModel.GraveyardContains(detatchTarget))
		{
			detatchTarget.UpdateAttack();
			detatchTarget.UpdateHealth();
		}
		
		int orginalSide = GameModel.CurSide();
		// AlliesCount and GetAlly read the current side, so the side is switched to this card's
		// owner for the loop and restored after. Example: an ally at 7 with the bonus drops to 4,
		// then gains 1 and ends at 5.
		GameModel.SetCurSide(parent.ownerSide);
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(i);
			if (ally.curHealth > 0)
			{
				ally.GainHealth(1);
			}
		}
		GameModel.SetCurSide(orginalSide);

		if (!dontKill)
		{
			parent.DestroyCard();
		}
	}
	
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if (!card.attachedCards.Contains(parent))
		{
			return 0;
		}
		return 2;
	}
	
	public override int GetHealthValueChange(ShadowEraCard card)
	{
		if (!card.attachedCards.Contains(parent))
		{
			return 0;
		}
		return 3;
	}
}
