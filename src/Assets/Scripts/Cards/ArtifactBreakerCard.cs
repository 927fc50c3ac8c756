/*
 * An ally card whose free ability destroys one targetable artifact item and then raises its own
 * base attack and health by one each. GetAbilityTargets supplies the candidate list, and
 * CanUseAbility uses it, so the ability is offered only while at least one such artifact exists.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class ArtifactBreakerCard : SpecificCard
{
	public ArtifactBreakerCard() : base(){}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override bool CanBeDamagedByShard()
	{
		// While its passive abilities can be used, the card reports that shards cannot damage it;
		// once they are blocked, it can be damaged.
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
			return true;
		return false;
	}

	public override int AbilityCost()
	{
		return 0;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count>0;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> allTargets = new List<ShadowEraCard>();
		
		for(int i=0; i < GameModel.ItemsCount(); i++)
		{
			ShadowEraCard card = GameModel.GetItem(i);
			// Both checks must pass: the card must be targetable by this ally and be of subtype
			// Artifact.
			if(card.CanBeTargetedBy(parent))
			if (card.cardSubType == CardSubTypeEnum.Artifact)
			{
				allTargets.Add(card);
			}
		}
		
		return allTargets;
	}
	
	public override void StartTargeting ()
	{
		MoveToCastPosition ();
		MoveCameraToPlayer ();
	}
	
	public override void OnUseAbility()
	{
		// Only the single chosen target takes the 99 damage; the growth to this ally happens
		// afterwards, whether or not the target survives.
		targets[0].Damage(99, 0f, parent);
		parent.GainBaseAttack(1);
		parent.GainHealth(1);
	}
}
