/*
 * Tests for the kinship ally: attack changes as allies enter and die, the cost cut makes the card
 * playable from one resource, and the cost is recomputed after another ally is cast across turns.
 */
using UnityEngine;
using System;
using SharpUnit;

public class ElementalKinshipCard_Test : TestCase
{
	
	private ShadowEraCard testCard;

	public ElementalKinshipCard_Test():base()
	{
	}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(91, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
		
	}

	[Test]
	public void TestUse()
	{
		GameModel.AddAlly(testCard);
		
		// Alone on the board, the card keeps its base attack of 1.
		Assert.AreEqual(1, testCard.attack);
		
		ShadowEraCard testCard2 = new ShadowEraCard(91, CardSet.Prophecies);
		GameModel.AddAlly(testCard2);
		
		// Each copy sees the other as a living Elemental ally, so both get 1 + 1 = 2.
		Assert.AreEqual(2, testCard.attack);
		Assert.AreEqual(2, testCard2.attack);
		
		ShadowEraCard sprite = new ShadowEraCard(124, 0);
		GameModel.AddAlly(sprite);
		
		// The third ally does not stack the bonus; the copies stay at 2.
		Assert.AreEqual(2, testCard.attack);
		Assert.AreEqual(2, testCard2.attack);
		Assert.AreEqual(1, sprite.attack);
		
		Assert.AreEqual(1, sprite.curHealth);
		
		testCard2.Damage(99);
		Assert.AreEqual(0, testCard2.curHealth);
		testCard2.Update(7f);
		
		// testCard2 is dead, yet testCard keeps 2, which under GetAttackValueChange holds only if
		// the sprite counts as a living Elemental ally.
		Assert.AreEqual(2, testCard.attack);
		
		sprite.Damage(99);
		Assert.AreEqual(0, sprite.curHealth);
		sprite.Update(7f);
		
		// With no other living ally left, attack falls back to the base 1.
		Assert.AreEqual(1, testCard.attack);
		
		
	}

	[Test]
	public void TestCostWithSpark()
	{
		ShadowEraCard sprite = new ShadowEraCard(124, 0);
		GameModel.AddAlly(sprite);
		
		GameModel.AddHand(testCard);
			
		// With the sprite in play, the summoning cost is castCost - 1.
		Assert.AreEqual(testCard.castCost-1, GameModel.GetSummoningCost(testCard));
		
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.UpdateAvailableMana();
		GameModel.GetActionReadyCards();
		
		// With a single resource, the reduced cost lets the card be highlighted as ready to cast.
		Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));
			
	}

	[Test]
	public void TestWithSparkAgain()
	{
		GameModel.AddResource(new ShadowEraCard(21, 0));
		
		ShadowEraCard sprite = new ShadowEraCard(124, 0);
		GameModel.AddHand(sprite);
		
		GameModel.AddHand(testCard);

		GameModel.AddResource(new ShadowEraCard(21, 0));
		
		GameModel.UpdateAvailableMana();
		GameModel.Cast(sprite);
		Assert.AreEqual(1, GameModel.availableMana);
		GameModel.EndTurn();
		GameModel.EndTurn();
		// Once the sprite is in play, the cost is 2 - 1 = 1.
		Assert.AreEqual(1, GameModel.GetSummoningCost(testCard));

		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.availableMana);
	}
}
