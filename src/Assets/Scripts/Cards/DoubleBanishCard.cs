/*
 * An ability card with two targets that sends one of the caster's own allies and then an optional
 * enemy ally back to the decks of their original owners. GetTargets depends on how many targets
 * are already chosen. With none, it lists own allies without steadfast that the hero can target.
 * Once one is chosen, it lists targetable enemy allies without steadfast whose cast cost is no
 * higher than the first target's. StartTargeting clears targets, so every cast starts at the first
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class DoubleBanishCard : SpecificCard
{
	public DoubleBanishCard() : base(){}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override int NumberOfTargets()
	{
		return 2;
	}
	
	public override bool CanCast ()
	{		
		return GetTargets().Count>0;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> allTargets = new List<ShadowEraCard>();
		
		if(targets.Count==0)
		{
			for(int i=0;i<GameModel.AlliesCount();i++)
			{
				ShadowEraCard ally = GameModel.GetAlly(i);
				if(!GameModel.CheckHasSteadfast(ally))
				if (ally.CanBeTargetedBy(GameModel.GetHero()))
					allTargets.Add(ally);
			}
		}
		else
		{
			for (int i = 0; i < GameModel.EnemyAlliesCount (); i++)
			{
				ShadowEraCard enemy = GameModel.GetEnemyAlly(i);
				// For example, if the first target costs 3, enemy allies costing 0 to 3 qualify
				// and one costing 4 does not.
				if (enemy.castCost <= targets[0].castCost)
				if(!GameModel.CheckHasSteadfast(enemy))
				if (enemy.CanBeTargetedBy(GameModel.GetHero()))
					allTargets.Add(enemy);
			}
		}
		
		return allTargets;
	}

	public override void StartTargeting()
	{
		MoveCameraToAll();
		targets.Clear ();
		MoveToCastPosition ();
	}
	
	public override void OnCast()
	{
		// Each ally is removed, reset and given back its originalOwner before AddDeck, so an ally
		// that changed sides returns to the deck of its original owner.
		GameModel.RemoveAlly(targets[0]);
		targets[0].ResetCard();
		targets[0].ownerSide = targets[0].originalOwner;
		GameModel.AddDeck(targets[0]);
		
		// The second target is optional; with only one target, just that ally is banished.
		if(targets.Count == 2)
		{
			GameModel.RemoveAlly(targets[1]);
			targets[1].ResetCard();
			targets[1].ownerSide = targets[1].originalOwner;
		GameModel.AddDeck(targets[1]);
		}
		
		// The cast card goes to the graveyard after both banishes.
		MoveCastCardToGraveyard();
	}
}
