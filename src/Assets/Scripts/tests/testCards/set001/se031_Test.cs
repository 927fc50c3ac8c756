/*
 * Tests card 31 in combat. Attacking an enemy ally with it drops that ally's attack from 3 to 0.
 * In the second test, a card is first cast onto the defender and attached, and the same attack
 * then leaves the defender at full health and 2 attack.
 */
using System;
using SharpUnit;

public class se031_Test : TestCase
{
	ShadowEraCard testCard;
	private static int CARD_NUMBER = 31;

	public override void SetUp()
	{
        // A fresh GameModel for each test keeps allies, hands and graveyards from carrying over
        // between tests.
        GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestReduceDamage()
	{
        GameModel.AddAlly(testCard);
		ShadowEraCard othercard = new ShadowEraCard(40, 1);
        GameModel.AddAlly(othercard);
		// The defender is checked at 3 attack first, so the drop to 0 is measured from a known
		// value.
		Assert.AreEqual(3, othercard.attack);
        GameModel.Attack(testCard, othercard);
		Assert.AreEqual(0, othercard.attack);
	}

	[Test]
	public void TestWithArmoredAlly()
	{
        GameModel.AddAlly(testCard);
		ShadowEraCard othercard = new ShadowEraCard(36, 1);
        GameModel.AddAlly(othercard);
		Assert.AreEqual(2, othercard.attack);
		ShadowEraCard card = new ShadowEraCard(133, 1);
        GameModel.AddHand(card);
        GameModel.Cast(card);
		card.SetTarget(othercard);
		card.OnCast();
		// The cast card must end up attached to the defender before the attack is made.
		Assert.AreEqual(1, othercard.attachedCards.Count);
        GameModel.Attack(testCard, othercard);
        Assert.AreEqual(othercard.maxHealth, othercard.curHealth);
		Assert.AreEqual(2, othercard.attack);
	}
}
