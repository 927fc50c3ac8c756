/*
 * Tests that the Fates card numbered 30 returns to play when it is discarded. From hand, the
 * discard comes from basilisk's attack while circeInvoker is in play. From deck, it comes from a
 * temporalDisturbance attachment at turn end. Each case checks that the card is among the allies
 * and no longer in the hand or deck.
 */
using System;
using SharpUnit;

public class sf030_Test : TestCase 
{
    private ShadowEraCard testCard;

	public sf030_Test()
	{

	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(30, CardSet.Fates, 0);
	}

	public override void TearDown()
	{

	}

	[Test]
	public void TestDiscardFromHand() {
		GameModel.AddHand(testCard); //in hand
		ShadowEraCard hero = new ShadowEraCard(1, 0); //light player hero
		GameModel.SetHero(hero);
		ShadowEraCard basilisk = new ShadowEraCard(10, 1); //shadow player test hero
		GameModel.SetHero(basilisk);
		ShadowEraCard circeInvoker = new ShadowEraCard(188, 1);
		GameModel.AddItem(circeInvoker);
		basilisk.SetShadowEnergy(10);
		// The shadow side is made current so basilisk can be cast and attack.
		GameModel.SetCurSide(1);
		GameModel.Cast(basilisk);
		GameModel.Attack(basilisk, hero);
		Assert.AreEqual(0, GameModel.EnemyHandCount()); //should not be 1 as it is summoned instead of going to graveyard
		Assert.True(GameModel.AlliesContains(testCard));
	}

	[Test]
	public void TestDiscardFromDeck() {
		GameModel.AddDeck(testCard);
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard temporalDisturbance = new ShadowEraCard(99, CardSet.Prophecies, 0);
		GameModel.AddHand(temporalDisturbance);
		GameModel.Cast(temporalDisturbance);
		// One attachment on the hero confirms temporalDisturbance is in place before the turn
		// ends.
		Assert.AreEqual(1, hero.attachedCards.Count);
		hero.SetShadowEnergy(10);
		GameModel.EndTurn();
		Assert.AreEqual(0, GameModel.EnemyDeckCount()); //shouldnt be 1 as it is summoned
		Assert.True(GameModel.AlliesContains(testCard));
	}
}
