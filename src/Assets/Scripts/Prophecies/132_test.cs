/*
 * Shows that once card 132 is in play, its owner's ally can attack again after a blocking card
 * stopped it. The armor answers true to CheckCanSupportAbilitiesPreventAttack for cards on the
 * other side and false for its own.
 */
using SharpUnit;
using UnityEngine;
using System.Linq;

public class AttackBlockingArmor_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(132, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
	[Test]
	public void TestCanAttackWithRainDelay()
	{
		ShadowEraCard hero = new ShadowEraCard(9, 0); //random hero
		GameModel.SetHero(hero);
		ShadowEraCard ally = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally);
		// Unexhausting the ally leaves the cast blocking card as the cause of the false CanAttack
		// below.
		ally.SetExhausted(false);
		ShadowEraCard RainDelay = new ShadowEraCard(151, 0); // rain delay
		GameModel.AddHand(RainDelay);
		GameModel.Cast(RainDelay);
		Assert.False(ally.CanAttack());
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.True(ally.CanAttack());
	}
	[Test]
	public void TestWithHubris()
	{
		ShadowEraCard hero = new ShadowEraCard(9, 0); //random hero
		GameModel.SetHero(hero);
		ShadowEraCard ally = new ShadowEraCard(40, 0);
		GameModel.AddAlly(ally);
		ally.SetExhausted(false);
		// Card 108 comes from the Prophecies set, so it is built with the CardSet argument, unlike
		// card 151 in the first test.
		ShadowEraCard hubris = new ShadowEraCard(108, CardSet.Prophecies, 0); // hubris
		GameModel.AddHand(hubris);
		GameModel.Cast(hubris);
		Assert.False(ally.CanAttack());
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.True(ally.CanAttack());
	}
}
