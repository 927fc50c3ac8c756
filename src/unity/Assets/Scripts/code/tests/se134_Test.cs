/*
 * Tests card 134 on a fresh GameModel: it is cast on one ally, and after a 1-second Update of that
 * ally the ally must have 1 health.
 */
using UnityEngine;
using SharpUnit;

public class se134_Test : TestCase
{

private ShadowEraCard testCard;

	public se134_Test () {}

	private static int CARD_NUMBER = 134;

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
	public void TestOnCast ()
	{
		GameModel.AddAlly( new ShadowEraCard(21,0));
		testCard.SetTarget( GameModel.GetAlly(0) );
		testCard.OnCast();
		GameModel.GetAlly(0).Update(1.0f);
		// A card-21 ally takes 3 damage to reach 1 in se135_Test, so here the cast must account
		// for that 3.
		Assert.AreEqual(1, GameModel.GetAlly(0).curHealth );
	}

}
