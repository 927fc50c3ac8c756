/*
 * Tests card 99 on side 0: its target list, its AI choice and a cast on an enemy ally. GetTargets
 * is expected to list the enemy hero first and then the enemy allies in the order they were added.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class se099_Test : TestCase {
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 99;
	
	public override void SetUp() {
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown() {
	}

	/**
	 Test that this card defaults correctly
	 **/
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestValidTargets() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);

		ShadowEraCard card = new ShadowEraCard(21, 1);
		// The two allies get different cast costs, yet the test still expects the AI to pick the
		// enemy hero over both.
		card.castCost = 3;
		GameModel.AddAlly(card);
		ShadowEraCard card1 = new ShadowEraCard(21, 1);
		card1.castCost = 2;
		GameModel.AddAlly(card1);

		List<ShadowEraCard> list = testCard.GetTargets();

		Assert.AreEqual(3, list.Count);

		Assert.True(list[0] == hero1);
		Assert.True(list[1] == card);
		Assert.True(list[2] == card1);

		list.Clear();
		list.Add(testCard.AI_PickBestTarget());
		Assert.AreEqual(1, list.Count);
		Assert.True(list[0] == hero1);
	}

	[Test]
	public void TargetsIsSmited() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		
		ShadowEraCard card = new ShadowEraCard(21, 1);
		GameModel.AddAlly(card);
		
		GameModel.AddItem(testCard);
		
		testCard.SetTarget(card);
		testCard.OnCast();
		
		// Advances 4 seconds before checking. By then the ally is at 1 health and the cast card is
		// the only card in the graveyard.
		card.Update(4f);
		
		Assert.AreEqual(1, card.curHealth);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
}
