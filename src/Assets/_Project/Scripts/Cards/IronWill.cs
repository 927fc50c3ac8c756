/*
 * Defines a warrior attachment that gives an ally +1 attack and +1 health and reduces the combat
 * damage it takes by 1. GetTargets limits it to allies that don't already carry a copy, and
 * CanCast needs at least one such ally. OnCast attaches the card so that the value hooks, which
 * compare against parent.attachedTo, apply to that ally.
 */
using System.Collections.Generic;

public class IronWill : SpecificCard
{
	public IronWill()
	{
	}
	public override void Init()
	{
		parent.cardName = "Iron Will";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;	
		parent.castCost = 2;
	}
	
	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> retVal = new List<ShadowEraCard>();
		
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			bool alreadyAttached = false;
			ShadowEraCard curCard = GameModel.GetAlly(i);
			// A copy counts as attached only when both cardNumber and cardSet match this card.
			for(int j = 0; j < curCard.attachedCards.Count; j++)
			{
				if(curCard.attachedCards[j].cardNumber == parent.cardNumber &&
						curCard.attachedCards[j].cardSet == parent.cardSet)
				{
					alreadyAttached = true;
				}
			}
			if(!alreadyAttached && curCard.CanBeTargetedBy(null))
			{
				// usableBy is compared with ==, so only a value exactly equal to Warrior passes
				// this branch.
				if(curCard.cardSubType == CardSubTypeEnum.Ravager || curCard.usableBy == UsableBy.Warrior)
				{
					retVal.Add(curCard);
				}
			}
			
		}
		return retVal;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override void StartTargeting()
	{
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		// Attack and health are recomputed after attaching, so the new values can include this
		// card's bonuses.
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if(card != parent.attachedTo)
		{
			return 0;
		}
		return 1;
	}
	
	public override int GetHealthValueChange(ShadowEraCard card)
	{
		if(card != parent.attachedTo)
		{
			return 0;
		}
		return 1;
	}
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if(check == parent.attachedTo && isCombatDamage)
		{
			return 1;
		}
		return 0;
	}

}
