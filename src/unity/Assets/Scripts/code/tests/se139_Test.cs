/*
 * Tests card 139 attached to items 161 and 182, both built with second argument 1. Attached to
 * item 161, it must bring defense to 2. A second copy on item 182 must bring attack to 1. One
 * attack by the ally must cost each carrier 2 durability, and carriers set to 1 durability must
 * end in the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class se139_Test : TestCase
{

private ShadowEraCard testCard;

	public se139_Test () {}

	private static int CARD_NUMBER = 139;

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
		ShadowEraCard hero1 = new ShadowEraCard(1,0);
		ShadowEraCard hero2 = new ShadowEraCard(1,1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);
		ShadowEraCard card1 = new ShadowEraCard(21,0);
		GameModel.AddAlly(card1);
		ShadowEraCard card2 = new ShadowEraCard(161,1);
		ShadowEraCard card3 = new ShadowEraCard(182,1);	
		GameModel.AddItem(card2);
		GameModel.AddItem(card3);
		Assert.AreEqual(true, testCard.CanCast() );
		testCard.SetTarget(card2);
		testCard.OnCast();
		Assert.AreEqual(2, card2.defense );
		// A second instance is needed because each cast attaches the card to a single target.
		ShadowEraCard sec = new ShadowEraCard(139,0);
		sec.SetTarget(card3);
		sec.OnCast();
		Assert.AreEqual(1, card3.attachedCards.Count );
		Assert.AreEqual(1, card3.attack );
		Assert.AreEqual(5, card2.durability );
		Assert.AreEqual(3, card3.durability );
		// One attack takes 2 durability from each carrier: 5→3 and 3→1.
		GameModel.Attack( card1, hero2 );
		Assert.AreEqual(3, card2.durability );
		Assert.AreEqual(1, card3.durability );

	}

	[Test]
	public void TestDestroyedByPoorQuality ()
	{
		ShadowEraCard hero1 = new ShadowEraCard(1,0);
		ShadowEraCard hero2 = new ShadowEraCard(1,1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);
		ShadowEraCard card1 = new ShadowEraCard(21,0);
		GameModel.AddAlly(card1);
		ShadowEraCard card2 = new ShadowEraCard(161,1);
		ShadowEraCard card3 = new ShadowEraCard(182,1);	
		GameModel.AddItem(card2);
		GameModel.AddItem(card3);
		testCard.SetTarget(card2);
		testCard.OnCast();
		Assert.AreEqual(2, card2.defense );
		ShadowEraCard sec = new ShadowEraCard(139,0);
		sec.SetTarget(card3);
		sec.OnCast();
		Assert.AreEqual(1, card3.attachedCards.Count );
		Assert.AreEqual(1, card3.attack );
		// With durability forced to 1, the attack's loss sends both carriers to the graveyard.
		card2.durability = 1;
		card3.durability = 1;
		GameModel.Attack( card1, hero2 );
		Assert.True( GameModel.GraveyardContains(card2) );
		Assert.True( GameModel.GraveyardContains(card3));
	}

}
