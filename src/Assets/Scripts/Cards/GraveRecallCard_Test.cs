/*
 * Tests for the grave recall item. TestCostResource checks that using the ability spends 2 of 4
 * mana. TestUse checks which graveyard cards are offered, that the chosen one moves to the deck,
 * and that the hero is healed by 2. SetUp gives each side a hero, since the ability reads both
 * heroes' health.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SharpUnit;

public class GraveRecallCard_Test : TestCase
{
	private ShadowEraCard testCard;
	public GraveRecallCard_Test() : base()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(92, CardSet.Prophecies);
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));
	}
	
	public override void TearDown ()
	{
		
	}

	[Test]
	public void TestCostResource ()
	{
		GameModel.SetCurSide(0);
		
		ShadowEraCard res1 = new ShadowEraCard(26, 0);
		ShadowEraCard res2 = new ShadowEraCard(26, 0);
		ShadowEraCard res3 = new ShadowEraCard(26, 0);
		ShadowEraCard res4 = new ShadowEraCard(26, 0);
	
		GameModel.AddResource(res1);
		GameModel.AddResource(res2);
		GameModel.AddResource(res3);
		GameModel.AddResource(res4);
	
		ShadowEraCard hero = new ShadowEraCard(7, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard sacrifice = new ShadowEraCard(22, 0);
		GameModel.AddGraveyard(sacrifice);
		
		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		
		// Two EndTurn calls pass the turn away and back, so the mana is recomputed on the caster's
		// side.
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		Assert.AreEqual(4, GameModel.ResourcesCount());
		
		GameModel.UpdateAvailableMana();
		
		// The four resources yield 4 mana before the ability is used.
		Assert.AreEqual(4, GameModel.availableMana);
		
		GameModel.Cast(testCard);
		
		testCard.SetTarget(sacrifice);
		
		testCard.OnUseAbility();
		
		GameModel.UpdateAvailableMana();
		
		// 4 mana - 2 for AbilityCost = 2 left.
		Assert.AreEqual(2, GameModel.availableMana);
	}

	[Test]
	public void TestUse()
	{
		ShadowEraCard hero = new ShadowEraCard(7, 0);
		GameModel.SetHero(hero);
		// A starting health of 10 lets the heal be checked as exactly 12.
		hero.curHealth = 10;
		
		ShadowEraCard deckCard1 = new ShadowEraCard(65, 0);
		ShadowEraCard deckCard2 = new ShadowEraCard(67, 0);
		ShadowEraCard deckCard3 = new ShadowEraCard(85, 0);
		GameModel.AddDeck(deckCard1);
		GameModel.AddDeck(deckCard2);
		GameModel.AddDeck(deckCard3);
		
		List<int> deckCards = new List<int>();
		deckCards.Add(65);
		deckCards.Add(67);
		deckCards.Add(85);
		
		ShadowEraCard gy1 = new ShadowEraCard(22, 0);
		ShadowEraCard gy2 = new ShadowEraCard(44, 0);
		GameModel.AddGraveyard (gy1);
		GameModel.AddGraveyard (gy2);
		
		ShadowEraCard gy1b = new ShadowEraCard(66, 0);
		ShadowEraCard gy2b = new ShadowEraCard(85, 0);
		GameModel.AddGraveyard (gy1b);
		GameModel.AddGraveyard (gy2b);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		// Only two of the four graveyard cards are expected to be allies, so cards 66 and 85 are
		// not offered.
		Assert.AreEqual(2, testCard.GetAbilityTargets().Count);
		Assert.True(testCard.GetAbilityTargets().Contains(gy1));
		Assert.True(testCard.GetAbilityTargets().Contains(gy2));
		
		GameModel.Cast(testCard);
		testCard.SetTarget(gy2);
		
		testCard.OnUseAbility();
		
		gy2.Update(5f);
		
		Assert.False(GameModel.GraveyardContains(gy2));
		Assert.True(GameModel.DeckContains(gy2));
		// 10 + 2 from the ability's Heal.
		Assert.AreEqual(12, hero.curHealth);
	}
}
