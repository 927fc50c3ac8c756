/*
 * Defines a hero whose ability runs in two phases through repeated activations in one turn. Each
 * of the three mill steps moves the last card of both decks to its graveyard, or deals 1 EmptyDeck
 * damage to a hero whose deck is empty, and counts any allies milled. The next activation deals
 * that count, capped at 4, to one enemy ally. After each mill step the hero queues a click on
 * itself and marks shadow energy unused; OnTurnStart resets all counters. While simulating, a use
 * only clears targets.
 */
using UnityEngine;
using System.Collections.Generic;
//Praxix
public class MillDamageHero : SpecificCard
{
	/// <summary>
	/// Becomes true after the third mill step and switches OnUseAbility to the damage phase.
	/// </summary>
	bool partOneDone;
	int millsDone;
	/// <summary>
	/// Allies milled from either deck this turn; this is the damage dealt in the second phase.
	/// </summary>
	int totalAllies = 0;
	public MillDamageHero() { }
	
	public override void Init()
	{
		parent.cardName = "Praxix";

		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow | UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 28;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanBeCanceled()
	{
		return false;
	}
	
	public override void OnTurnStart()
	{
		partOneDone = false;
		millsDone = 0;
		totalAllies = 0;
	}
	
	public override int AbilityCost()
	{
		return 4;
	}
	
	public override bool CanUseAbility()
	{
		return true;
	}
	
	public override int NumberOfAbilityTargets()
	{
		if(GameModel.isSimulating) {
			return 0;
		}
		
		// No target is asked for during the mill steps.
		if(!partOneDone) {
			return 0;
		}
		
		// A target is needed only if an enemy ally exists and at least one ally was milled.
		if(GetAbilityTargets().Count > 0 && totalAllies > 0) {
			return 1;
		}
		return 0;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToEnemy();
	}
	
	public override void OnUseAbility()
	{
		if(!GameModel.isSimulating) {
			if(!partOneDone) {
				//mill each deck
				ShadowEraCard card = null;
				ShadowEraCard card2 = null;
				
				//your deck
				if(GameModel.DeckCount() > 0) {
					// Mills the card at the last index of the deck.
					card = GameModel.GetDeck(GameModel.DeckCount()-1);
					
					if(card.cardType == CardTypeEnum.Ally) {
						totalAllies++;
					}
					
					GameModel.RemoveDeck(card);
					GameModel.AddGraveyard(card);
				}else {
					// An empty deck costs its hero 1 damage; card stays null, so no discard event
					// fires.
					GameModel.GetHero().Damage(1,0,null,false,true,AttackTypeEnum.EmptyDeck);
				}
				
				if(card != null) {
					GameModel.OnDiscardFromDeck(GameModel.CurSide());
				}
				
				//enemy deck
				if(GameModel.EnemyDeckCount() > 0) {
					card2 = GameModel.GetEnemyDeck(GameModel.EnemyDeckCount()-1);
					
					if(card2.cardType == CardTypeEnum.Ally) {
						totalAllies++;
					}
					
					GameModel.RemoveDeck(card2);
					GameModel.AddGraveyard(card2);
				}else {
					GameModel.GetEnemyHero().Damage(1,0,null,false,true,AttackTypeEnum.EmptyDeck);
				}
				
				if(card2 != null) {
					// With sides numbered 0 and 1, 1 - CurSide() is the opposing side.
					GameModel.OnDiscardFromDeck(1-GameModel.CurSide());
				}
				
				//it's still my turn, so re click me
				GameController.queuedClickedCard = parent;
				millsDone++;
				if(millsDone <=3) {
					GameController.prevClickedCard = parent;
				}
				if(millsDone == 3) {
					partOneDone = true;
				}
				
				// Shadow energy is marked unused after each mill step; the damage phase sets it
				// back to true.
				GameModel.gameData.usedShadowEnergy = false;
				
			}else {
				GameModel.gameData.usedShadowEnergy = true;
				// Cap: 6 milled allies deal 4 damage; 0 milled allies deal none.
				if(totalAllies > 4) {
					totalAllies = 4;
				}
				
				if(totalAllies > 0 && targets.Count > 0) {
					if(!targets[0].cardScript.IsImmuneToShadowAbilities()) {
						targets[0].Damage(totalAllies, 0, parent);
					}
				}
				// Goes back to the mill phase; millsDone is reset only by OnTurnStart.
				partOneDone = false;
			}
		}
		
		// Runs on every call, so each activation needs fresh targeting.
		targets.Clear();
	}
}
