/*
 * An artifact item whose 2-cost ability moves one ally card from the graveyard into the deck,
 * shuffles the deck, and heals the hero by 2. GetAbilityTargets lists the graveyard's ally cards,
 * and CanUseAbility requires at least one.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class GraveRecallCard : SpecificCard
{
	public GraveRecallCard() : base(){}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
	}

	public override bool CanCast ()
	{		
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override int AbilityCost()
	{
		return 2;
	}

	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count>0;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> allTargets = new List<ShadowEraCard>();
		
		for(int i=0; i < GameModel.GraveyardCount(); i++)
		{
			ShadowEraCard card = GameModel.GetGraveyard(i);
			if(card.cardType == CardTypeEnum.Ally)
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
		GraveyardListDisplay.CloseGraveyard();
	
		// The graveyard view is closed first, then the card moves from graveyard to deck, so the
		// deck count below already includes it.
		GameModel.RemoveGraveyard(targets[0]);	
	
		GameModel.AddDeck(targets[0]);
	
		// The shuffle number is the sum of both deck counts and both heroes' current health. For
		// example, decks of 10 and 12 and health of 20 and 18 give 60.
		int num = GameModel.DeckCount() +
			GameModel.EnemyDeckCount() +
			GameModel.GetHero().curHealth +
			GameModel.GetEnemyHero().curHealth;
		
		GameModel.ShuffleDeck(num);
		GameModel.GetHero().Heal(2);
	}
}
