/*
 * Tests card 138 with two of the current side's items and an empty hand. Only item 191 may be
 * offered as a target, and casting on it must move it from the items into the hand, leaving one
 * item.
 */
using UnityEngine;
using SharpUnit;

public class se138_Test : TestCase
{

private ShadowEraCard testCard;

	public se138_Test () { }

	private static int CARD_NUMBER = 138;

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
	public void TestUse()
	{
		ShadowEraCard item1 = new ShadowEraCard(161,0);
		ShadowEraCard item2 = new ShadowEraCard(191,0);
		GameModel.AddItem(item1);
		GameModel.AddItem(item2);
		Assert.AreEqual( 2, GameModel.ItemsCount() );
		Assert.AreEqual( 0, GameModel.HandCount() );
		// Item 161 fails the target filter, so only item 191 remains.
		Assert.AreEqual( 1, testCard.GetTargets().Count );
		Assert.True( testCard.GetTargets().Contains(item2) );

		testCard.SetTarget( item2 );
		testCard.OnCast();
		Assert.AreEqual( 1, GameModel.ItemsCount() );
		Assert.AreEqual( 1, GameModel.HandCount() );
		Assert.True( GameModel.HandContains(item2) );

	}

}
