/*
 * Tests card 137 cast from the hand: with one hero at 9 shadow energy and the other at 10, the
 * first must stay at 9 and the second must drop to 8.
 */
using UnityEngine;
using SharpUnit;

public class se137_Test : TestCase
{

private ShadowEraCard testCard;

	public se137_Test () {}

	private static int CARD_NUMBER = 137;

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
	public void TestEnergy ()
	{
		ShadowEraCard h1 = new ShadowEraCard(1,0);
		GameModel.SetHero(h1);
		ShadowEraCard h2 = new ShadowEraCard(1,1);
		GameModel.SetHero(h2);
		h1.SetShadowEnergy(9);
		h2.SetShadowEnergy(10);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(9,h1.shadowEnergy);
		Assert.AreEqual(8,h2.shadowEnergy);
	}

}
