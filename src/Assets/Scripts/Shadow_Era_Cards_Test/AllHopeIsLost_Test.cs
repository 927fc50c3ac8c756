/*
 * SharpUnit tests for card 150 of the Fates set. Each test builds a fresh GameModel, sets card 1
 * as hero on sides 0 and 1, ends the turn so side 1 is current, then casts card 150 from side 1.
 * The tests check that the side-0 hero loses 5 health only when that hero's deck is empty.
 */
using UnityEngine;
using SharpUnit;

public class AllHopeIsLost_Test : TestCase {
	
	private static int CARD_NUMBER = 150;
	private ShadowEraCard testCard;
	
	public override void SetUp(){
		// Replacing the static model keeps each test free of state left by the previous one.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER,CardSet.Fates,0);
	}
	
	public override void TearDown(){}
	
	[Test]
	public void TestSetup(){
		Assert.AreEqual(CARD_NUMBER,testCard.cardNumber);
	}
	
	[Test]
	public void TestWithEmptyDeck(){
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(1,1);
		GameModel.SetHero(enemyHero);
		// Card 1 starts at 30 health, the baseline for the 25 expected after the 5 damage.
		Assert.AreEqual(30,hero.curHealth);
		GameModel.EndTurn();
		ShadowEraCard card = new ShadowEraCard(150,CardSet.Fates,1);
		GameModel.AddHand(card);
		card.SetTarget(hero);
		card.OnCast();
		
		Assert.AreEqual(25,hero.curHealth);
	}
	
	[Test]
	public void TestWithoutEmptyDeck(){
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(1,1);
		GameModel.SetHero(enemyHero);
		Assert.AreEqual(30,hero.curHealth);
		ShadowEraCard card1 = new ShadowEraCard(97,0);
		// The deck card is added before EndTurn, while side 0 is current, so from side 1 the enemy
		// deck holds one card and no damage follows.
		GameModel.AddDeck(card1);
		GameModel.EndTurn();
		ShadowEraCard card = new ShadowEraCard(150,CardSet.Fates,1);
		GameModel.AddHand(card);
		card.SetTarget(hero);
		card.OnCast();
		
		Assert.AreEqual(30,hero.curHealth);
	}
	
	[Test]
	public void TestWithHolyShieldAndEmptyDeck(){
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(1,1);
		GameModel.SetHero(enemyHero);
		// Card 97 is cast on the hero during side 0's turn and leaves health at 30; the later
		// assertion shows that the empty-deck damage still brings it to 25.
		ShadowEraCard card = new ShadowEraCard(97,0);
		GameModel.AddHand(card);
		card.SetTarget(hero);
		card.OnCast();
		
		Assert.AreEqual(30,hero.curHealth);
		
		GameModel.EndTurn();
		card = new ShadowEraCard(150,CardSet.Fates,1);
		GameModel.AddHand(card);
		card.SetTarget(hero);
		card.OnCast();
		
		Assert.AreEqual(25,hero.curHealth);
	}

}
