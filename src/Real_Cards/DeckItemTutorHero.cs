/*
 * Defines a hero whose ability lets the player pick a castable Item costing 3 or less from their
 * deck, casts it straight from the deck and then shuffles. StartTargeting clears targets, enters
 * target mode, highlights the eligible cards and opens this side's deck list. OnUseAbility closes
 * that list, casts the pick if one was made and reshuffles the deck.
 */
using UnityEngine;
using System.Collections.Generic;
//Aramia
public class DeckItemTutorHero : SpecificCard
{
	public DeckItemTutorHero() { }
	
	public override void Init()
	{
		parent.cardName = "Aramia";

		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Human | UsableBy.Mystic;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 26;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost()
	{
		return 3;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	

	public override bool CanBeCanceled()
	{
		return false;
	}
	
	public override bool CanUseAbility()
	{
		// Only an empty deck blocks the ability; a deck with no eligible item still allows it, and
		// the use then picks nothing.
		if(GameModel.DeckCount() == 0) {
			return false;
		}
		return true;
	}
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> cards = new List<ShadowEraCard>();
		for(int i = 0; i < GameModel.DeckCount(); i++) {
			ShadowEraCard card = GameModel.GetDeck(i);
			if(card.cardType == CardTypeEnum.Item && card.castCost <= 3 && card.CanCast()) {
				cards.Add(card);
			}
		}
		return cards;
	}
	public override void StartTargeting()
	{
		ClearTargets();
		GameModel.UnhighlightCards();
		GameModel.SetGameState(GameState.GameStateType.target);
		GameModel.gameData.highlightedCards = GetAbilityTargets();
		
		// Tells the deck list which card is choosing, so the pick can come back to this hero.
		DeckListDisplay.abilityCard = parent;
		DeckListDisplay.ShowDeck(parent.ownerSide);
	}
	public override void OnUseAbility()
	{
		DeckListDisplay.CloseDeck();
		// targets may be empty when nothing was chosen; the shuffle below runs either way.
		if(targets.Count > 0) {
			GameModel.RemoveDeck(targets[0]);
			targets[0].OnCast();
			GameModel.OnCardCast(targets[0]);
		}
		
		//shuffle deck
		int seed = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
		// The seed is the sum of both deck sizes and both heroes' current health, for example 20 +
		// 18 + 25 + 30 = 93; the deck shuffled is the current side's.
		GameModel.ShuffleDeck(GameModel.CurSide(),seed);
	}
}
