/*
 * Tests card 129 on a fresh GameModel. It expects both friendly allies as targets in board order.
 * After the cast, the chosen ally should reach 9 max and current health. After 7 damage and
 * removal of the attached cards, the ally should be at 0 health, because the damage that was
 * survivable only with the raised health now counts in full.
 */
using System.Collections.Generic;
using UnityEngine;
using SharpUnit;

public class se129_Test:TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 129;
	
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
		GameModel.AddAlly(new ShadowEraCard(21,0));
		GameModel.AddAlly(new ShadowEraCard(21,0));
		Assert.True(testCard.CanCast());
		
		List<ShadowEraCard> targets = testCard.GetTargets();
		Assert.True (targets.Count == 2);
		Assert.True(targets[0] == GameModel.GetAlly(0));
		Assert.True(targets[1] == GameModel.GetAlly(1));
		
		testCard.SetTarget(GameModel.GetAlly(0));
		testCard.OnCast();
		
		// The ally is updated before the health checks so the attached card's change is applied.
		GameModel.GetAlly(0).Update(2f);
		Assert.AreEqual(9,GameModel.GetAlly(0).maxHealth);
		Assert.AreEqual(9,GameModel.GetAlly(0).curHealth);
		GameModel.GetAlly(0).Damage(7);
		GameModel.GetAlly(0).RemoveAttachCards();
		// At 9 health, the ally takes 7 damage and has 2 left. Once the attachments are removed,
		// the ally should be at 0.
		Assert.AreEqual(0,GameModel.GetAlly(0).curHealth);
	}
}
