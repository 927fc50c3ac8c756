/*
 * Tests card 131 on a fresh GameModel, using one ally on each side. TestOnCast expects side 0's
 * allies to be safe from side 1's attacks, including an ally added after the cast. That protection
 * should last through one side-1 turn start and end at the second. TestOnKilled expects the
 * protection to end once the card is destroyed.
 */
using UnityEngine;
using SharpUnit;

public class se131_Test:TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 131;
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER,0);
	}
	
	public override void TearDown ()
	{
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER,testCard.cardNumber);
	}

	[Test]
	public void TestOnCast()
	{
		ShadowEraCard s0 = new ShadowEraCard(21,0);
		GameModel.AddAlly(s0);
		ShadowEraCard s1 = new ShadowEraCard(21,1);
		GameModel.AddAlly(s1);
		
		Assert.True(testCard.CanCast());
		testCard.OnCast();
		Assert.False(s0.CanBeAttackedBy(s1));
		
		// The current side is switched to 1 just for the turn-start call and then set back to 0.
		GameModel.SetCurSide(1);
		testCard.OnTurnStart();
		GameModel.SetCurSide(0);
		
		ShadowEraCard s2 = new ShadowEraCard(22,0);
		GameModel.AddAlly(s2);
		// An ally added after the cast is protected too.
		Assert.False(s2.CanBeAttackedBy(s1));
		
		GameModel.SetCurSide(1);
		testCard.OnTurnStart();
		GameModel.SetCurSide(0);
		
		Assert.True(s0.CanBeAttackedBy(s1));
		Assert.True(s2.CanBeAttackedBy(s1));
	}
	
	[Test]
	public void TestOnKilled()
	{
		ShadowEraCard s0 = new ShadowEraCard(21,0);
		GameModel.AddAlly(s0);
		ShadowEraCard s1 = new ShadowEraCard(21,1);
		GameModel.AddAlly(s1);
		
		testCard.OnCast();
		Assert.False(s0.CanBeAttackedBy(s1));
		testCard.Damage(99);
		// The update gives the game time to process the card's death before attacks are checked
		// again.
		testCard.Update (3f);
		Assert.True(s0.CanBeAttackedBy(s1));
	}
}
