/*
 * Tests for Prophecies card 18 on side 0, with a fresh GameModel per test. An attack by card 22
 * must leave its health unchanged. An attack from an ally carrying Aura of Retribution must still
 * put it in the graveyard after an update.
 */
using UnityEngine;
using SharpUnit;

public class ex018_Test : TestCase
{
	ShadowEraCard testCard;
	
	public ex018_Test()
		: base()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(18, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}

	
	
	[Test]
	public void TestReduceDamage()
	{
		GameModel.AddAlly(testCard);
		int beginHealth = testCard.curHealth;

		ShadowEraCard ally = new ShadowEraCard(22, 1);
		GameModel.AddAlly(ally);
		GameModel.Attack(ally, testCard);
		
		Assert.AreEqual(beginHealth, testCard.curHealth);
	}
	
	[Test]
	public void TestWithAuraOfRetribution()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard protector = new ShadowEraCard(21, 1);
		GameModel.AddAlly(protector);
		
		GameModel.SetCurSide(1);
		ShadowEraCard aura = new ShadowEraCard(115, CardSet.Prophecies, 1);	// Aura of Retribution
		GameModel.AddHand(aura);
		GameModel.Cast(aura);
		// The target is set before OnCast so the aura attaches to the protector, which the
		// attachedCards count then confirms.
		aura.SetTarget(protector);
		aura.OnCast();
		
		Assert.AreEqual(1, protector.attachedCards.Count);
		
		GameModel.Attack(protector, testCard);
		
		testCard.Update(5);
		Assert.True(GameModel.GraveyardContains(testCard));
	}
}
