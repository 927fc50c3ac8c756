/*
 * Tests card 140. With two allies destroyed it cannot be cast, and with five it can. A cast must
 * then leave no allies, draw both deck cards into the hand and raise the hero's maximum health by
 * 2.
 */
using UnityEngine;
using SharpUnit;

public class se140_Test : TestCase
{

private ShadowEraCard testCard;

	public se140_Test () {}

	private static int CARD_NUMBER = 140;

	// Use this for initialization
	public override void SetUp () 
	{
		GameModel.model = new GameModel();	
		testCard = new ShadowEraCard(CARD_NUMBER,0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestSetup ()
	{
		Assert.AreEqual( CARD_NUMBER, testCard.cardNumber );
	}

	[Test]
	public void TestUse ()
	{
		GameModel.AddItem(testCard);
		ShadowEraCard hero1 = new ShadowEraCard(1,0);
		// A fresh hero's current health is taken as its starting maximum, for comparison with
		// maxHealth after the cast.
		int hero1MaxHealth = hero1.curHealth;
		GameModel.SetHero(hero1);
		ShadowEraCard card1 = new ShadowEraCard(21,0);
		ShadowEraCard card2 = new ShadowEraCard(22,0);
		ShadowEraCard card3 = new ShadowEraCard(23,0);
		ShadowEraCard card4 = new ShadowEraCard(24,0);
		ShadowEraCard card5 = new ShadowEraCard(25,0);
		GameModel.AddAlly(card1);
		GameModel.AddAlly(card2);
		GameModel.AddAlly(card3);
		GameModel.AddAlly(card4);
		GameModel.AddAlly(card5);
		card1.DestroyCard();
		card2.DestroyCard();
		GameModel.AddDeck( new ShadowEraCard(21,0) );
		GameModel.AddDeck( new ShadowEraCard(21,0) );
		// Only the two destroyed allies are in the graveyard; the deck cards are not counted.
		Assert.AreEqual( 2, GameModel.GraveyardCount() );
		// Two allies in the graveyard are too few, and destroying three more makes five.
		Assert.False( testCard.CanCast() );
		card3.DestroyCard();
		card4.DestroyCard();
		card5.DestroyCard();
		Assert.True( testCard.CanCast() );
		testCard.OnCast();
		Assert.AreEqual( 0, GameModel.AlliesCount() );
		Assert.AreEqual( 2, GameModel.HandCount() );
		// The hero's maximum health, not only its current health, must rise by 2.
		Assert.AreEqual(  hero1MaxHealth+2, hero1.maxHealth );
	}

}
