/*
 * Tests card 141, which raises the attack of the allies on its side. Attacks on a side-1 hero with
 * 30 health are traced before and after the cast, including an ally added afterwards. The test
 * also checks that a second copy cannot be cast, that the bonus ends with the turn, and that
 * destroying the card removes the bonus.
 */
using UnityEngine;
using SharpUnit;

public class se141_Test : TestCase
{

private ShadowEraCard testCard;

	public se141_Test () {}

	private static int CARD_NUMBER = 141;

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
		ShadowEraCard card1 = new ShadowEraCard(26,0);
		ShadowEraCard card2 = new ShadowEraCard(21,0);
		GameModel.AddAlly(card1);
		GameModel.AddAlly(card2);
		ShadowEraCard hero = new ShadowEraCard(1,1);
		GameModel.SetHero(hero);
		Assert.AreEqual(30, hero.curHealth);
		GameModel.Attack(card1,hero);
		// Before the cast, card 26 hits for 2 and card 21 for 3: 30→28→25.
		Assert.AreEqual(28, hero.curHealth);
		GameModel.Attack(card2,hero);
		Assert.AreEqual(25, hero.curHealth);
		testCard.OnCast();
		GameModel.Attack(card1,hero);
		// After the cast each ally hits for 2 more: 25-4=21 and 21-5=16. Card 22, added later,
		// still gets the bonus and deals 4, so 16→12.
		Assert.AreEqual(21, hero.curHealth);
		GameModel.Attack(card2,hero);
		Assert.AreEqual(16, hero.curHealth);
		ShadowEraCard card3 = new ShadowEraCard(22,0);
		GameModel.AddAlly(card3);
		GameModel.Attack(card3,hero);
		Assert.AreEqual(12, hero.curHealth);

	}

	[Test]
	public void TestCanCast ()
	{
		Assert.True( testCard.CanCast() );
		testCard.OnCast();
		ShadowEraCard card1 = new ShadowEraCard(141,0);
		// A second copy cannot be cast while the first stands among the items.
		Assert.False( card1.CanCast() );
	}

		[Test]
		public void TestTurnEnd ()
		{
		ShadowEraCard card1 = new ShadowEraCard(26,0);
		ShadowEraCard card2 = new ShadowEraCard(21,0);
		GameModel.AddAlly(card1);
		GameModel.AddAlly(card2);
		GameModel.AddDeck( new ShadowEraCard(1,1) );
		ShadowEraCard hero = new ShadowEraCard(1,1);
		GameModel.SetHero(hero);
		Assert.AreEqual(30, hero.curHealth );
		testCard.OnCast();
		GameModel.Attack(card1,hero);
		// With the bonus the hits are 4 and 5: 30→26→21.
		Assert.AreEqual(26, hero.curHealth);
		GameModel.Attack(card2,hero);
		Assert.AreEqual(21, hero.curHealth);
		ShadowEraCard heroPlayer0 = new ShadowEraCard(1,0);
		GameModel.SetHero(heroPlayer0);	
		// After EndTurn the hits are back to base, 2 and 3: 21→19→16, so the bonus lasts only
		// until the turn ends.
		GameModel.EndTurn();

		// player 1 stuff
		GameModel.Attack(card1,hero);
		Assert.AreEqual(19, hero.curHealth);
		GameModel.Attack(card2,hero);
		Assert.AreEqual(16, hero.curHealth);
		}

		[Test]
		public void TestDestroyed ()
		{
		ShadowEraCard card1 = new ShadowEraCard(26,0);
		ShadowEraCard card2 = new ShadowEraCard(21,0);
		GameModel.AddAlly(card1);
		GameModel.AddAlly(card2);
		Assert.AreEqual(2, card1.attack);
		Assert.AreEqual(3, card2.attack);
		GameModel.AddHand(testCard);
		// When cast through GameModel, the attacks go from 2 and 3 to 4 and 5; the 99 damage then
		// removes the card, and both allies return to base.
		GameModel.Cast(testCard);
		Assert.AreEqual(4, card1.attack);
		Assert.AreEqual(5, card2.attack);
		testCard.Damage(99);
		Assert.AreEqual(2, card1.attack);	
		Assert.AreEqual(3, card2.attack);
		}

}
