/*
 * Tests card 136 cast from the hand into the items. An ally damaged by 1 must be back at full
 * health after two EndTurn calls and a 2-second Update.
 */
using UnityEngine;
using SharpUnit;

public class se136_Test : TestCase
{

private ShadowEraCard testCard;

	public se136_Test () {}

	private static int CARD_NUMBER = 136;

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
	public void TestHealAbility ()
	{
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.ItemsCount() );
		ShadowEraCard card1 = new ShadowEraCard(21,0);
		GameModel.AddAlly(card1);
		card1.Damage( 1, 0 );
		Assert.AreEqual( card1.maxHealth-1, card1.curHealth );

		GameModel.EndTurn();
		GameModel.EndTurn();

		card1.Update(2.0f);
		Assert.AreEqual( card1.maxHealth, card1.curHealth );
	}

		[Test]
		public void TestAbilityTargets()
		{

		}

		[Test]
		public void TestDestroyEvilAscendant ()
		{
		}

}
