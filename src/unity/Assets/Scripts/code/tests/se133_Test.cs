/*
 * Tests card 133, built as ShadowEraCard(133, 0), against a fresh GameModel in each test. After
 * two allies are added, it must be castable and target both allies in the order they were added.
 * After it is cast on one ally, that ally must be left with 2 health by 3 damage, and, once its
 * attachments are removed, be brought to 0 by 2 more.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class se133_Test : TestCase
{

private ShadowEraCard testCard;

	public se133_Test () { }

	private static int CARD_NUMBER = 133;

	// Use this for initialization
	public override void SetUp () 
	{
		// Replacing the static model gives each test an empty game state, since GameModel is used
		// only through static calls.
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
	public void TestValidTarget ()
	{
		ShadowEraCard card = new ShadowEraCard(21,0);
		ShadowEraCard card2 = new ShadowEraCard(22,0);
		GameModel.AddAlly(card);
		GameModel.AddAlly(card2);
		Assert.True(testCard.CanCast());
		List<ShadowEraCard> targets = testCard.GetTargets();
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == card);
		Assert.True(targets[1] == card2);
	}

	[Test]
	public void TestOnCard ()
	{
		ShadowEraCard card = new ShadowEraCard(21,0);
		GameModel.AddAlly(card);
		testCard.SetTarget(card);
		testCard.OnCast();
		card.Damage(3);
		// In se135_Test the same card-21 ally is left with 1 after 3 damage, so after this cast it
		// holds one point more.
		Assert.True( card.curHealth == 2 );
		card.RemoveAttachCards();
		Assert.AreEqual( 0, card.attachedCards.Count );
		card.Damage(2);
		Assert.AreEqual( 0, card.curHealth );
	}

}
