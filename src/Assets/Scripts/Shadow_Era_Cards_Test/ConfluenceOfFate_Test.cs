/*
 * SharpUnit tests for card 160 of the Fates set, which SetUp adds to side 0's hand in a fresh
 * GameModel. Both tests cast it, end the turn, and check that the hero took 1 damage. They also
 * check how many cards its owner drew, which after EndTurn is read as the enemy hand.
 */
using UnityEngine;
using SharpUnit;

public class ConfluenceOfFate_Test : TestCase {
	
	private ShadowEraCard testCard;
	
	public override void SetUp(){
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(160,CardSet.Fates,0);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown(){}
	
	[Test]
	public void TestAbility(){
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(1,1);
		GameModel.SetHero(enemyHero);
		// Two deck cards let both possible draws succeed.
		GameModel.AddDeck(new ShadowEraCard(21,0));
		GameModel.AddDeck(new ShadowEraCard(21,0));
		GameModel.Cast(testCard);
		Assert.AreEqual(1,hero.AttachedCardsCount());
		Assert.True(testCard.attachedTo==hero);
		Assert.AreEqual(0,GameModel.HandCount());
		GameModel.EndTurn();
		Assert.AreEqual(hero.maxHealth-1,hero.curHealth);
		Assert.AreEqual(1,GameModel.EnemyHandCount());//drew 1 card
	}
	
	[Test]
	public void TestAbilityWithPreviousAttachments(){
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(1,1);
		GameModel.SetHero(enemyHero);
		GameModel.AddDeck(new ShadowEraCard(21,0));
		GameModel.AddDeck(new ShadowEraCard(21,0));
		ShadowEraCard testCard1 = new ShadowEraCard(68,0);
		GameModel.AddHand(testCard1);
		// Casting card 68 first makes two attachments on the hero this turn, so the turn end draws
		// two cards.
		GameModel.Cast(testCard1);
		GameModel.Cast(testCard);
		Assert.AreEqual(2,hero.AttachedCardsCount());
		Assert.True(testCard.attachedTo==hero);
		Assert.AreEqual(0,GameModel.HandCount());
		GameModel.EndTurn();
		Assert.AreEqual(hero.maxHealth-1,hero.curHealth);
		Assert.AreEqual(2,GameModel.EnemyHandCount());//drew 2 cards
	}
}
