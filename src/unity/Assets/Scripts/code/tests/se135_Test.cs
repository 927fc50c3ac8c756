/*
 * Tests card 135. With a hero, three damaged allies and one card in the deck, a cast must bring
 * each ally to 3 health, leave the hero unchanged and draw one card into the empty hand.
 */
using UnityEngine;
using SharpUnit;

public class se135_Test : TestCase
{

private ShadowEraCard testCard;

	public se135_Test () {}

	private static int CARD_NUMBER = 135;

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
	public void TestCast ()
	{
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero(hero);
		ShadowEraCard card1 = new ShadowEraCard(26,0);
		ShadowEraCard card2 = new ShadowEraCard(26,0);
		ShadowEraCard card3 = new ShadowEraCard(21,0);
		GameModel.AddAlly(card1);
		GameModel.AddAlly(card2);
		GameModel.AddAlly(card3);
		hero.Damage(2);
		card1.Damage(1);
		card2.Damage(2);
		card3.Damage(3);
		// Starting values: the hero drops 30-2=28, the two card-26 allies drop 3-1=2 and 3-2=1,
		// and the card-21 ally drops 4-3=1.
		Assert.AreEqual(28, hero.curHealth );
		Assert.AreEqual(2, card1.curHealth );
		Assert.AreEqual(1, card2.curHealth );
		Assert.AreEqual(1, card3.curHealth );
		ShadowEraCard deckCard = new ShadowEraCard(26,0);
 		GameModel.AddDeck(deckCard);
		Assert.AreEqual( 0, GameModel.HandCount() );
		testCard.OnCast();
		Assert.AreEqual(28, hero.curHealth );
		// All allies end at 3, which fits a 2-point heal capped at the maximum: 2→3, 1→3 and 1→3.
		Assert.AreEqual(3, card1.curHealth );
		Assert.AreEqual(3, card2.curHealth );
		Assert.AreEqual(3, card3.curHealth );
		Assert.AreEqual( 1, GameModel.HandCount() );
	}

}
