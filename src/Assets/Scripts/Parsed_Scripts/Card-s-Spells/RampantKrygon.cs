/*
 * Claw ally that gets haste when summoned unless a certain card is attached to it. Its 1-cost
 * ability picks one targetable ally from either side, which gains 1 base attack and loses 1
 * health. GetAbilityTargets builds the list, CanUseAbility needs that list to be non-empty, and
 * StartTargeting clears old targets and shows the whole board.
 */
using UnityEngine;
using System.Collections.Generic;

public class RampantKrygon : SpecificCard {

	public RampantKrygon ()
	{}
	
	public override void Init ()
	{
		parent.cardName = "Rampant Krygon";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 2;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override void OnSummoned (ShadowEraCard card)
	{
		if (card != parent)
			return;

		for (int i=0; i<parent.attachedCards.Count; i++)
		{
			// Haste is skipped as soon as any attachment is card 89 of the Fates set.
			if (parent.attachedCards[i].cardNumber == 89 && parent.attachedCards[i].cardSet == CardSet.Fates)
			{
				return;
			}
		}

		parent.BenefitFromHaste(0);
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override int AbilityCost ()
	{
		return 1;
	}

	public override List <ShadowEraCard> GetAbilityTargets ()
	{
		List <ShadowEraCard> t = new List <ShadowEraCard>();
		
		for (int i=0; i<GameModel.EnemyAlliesCount(); i++)
		{
			ShadowEraCard c = GameModel.GetEnemyAlly(i);
			
			if (c.CanBeTargetedBy(parent))
			{
				t.Add(c);
			}
		}

		// Enemy allies are listed first, then the player's own allies.
		for (int i=0; i<GameModel.AlliesCount(); i++)
		{
			ShadowEraCard c = GameModel.GetAlly(i);
			
			if (c.CanBeTargetedBy(parent))
			{
				t.Add(c);
			}
		}

		return t;
	}

	public override bool CanUseAbility ()
	{
		return GetAbilityTargets().Count > 0;
	}

	public override void OnUseAbility ()
	{
		if (targets.Count > 0)
		{
			targets[0].GainBaseAttack(1);
			// The health loss is charged to this card. An ally at 1 health is left at 0, and the
			// tests expect that to send it to the graveyard.
			targets[0].GainHealth(-1, parent);
		}
	}

	public override void StartTargeting ()
	{
		targets.Clear();
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}
}
