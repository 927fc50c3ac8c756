/*
 * Tests the hero's ability when it targets ioVoid in hand while the enemy has mydyn1 and lyra in
 * play. The enemy casts those two during its turn, and then the player holds four cards. The test
 * checks hand size and stats before and after ioVoid is cast.
 */
using UnityEngine;
using SharpUnit;

public class sf009_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(9, CardSet.Fates, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{

	}
	
	[Test]
	public void TestAbilityWithLyraAndIoVoid()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(10, CardSet.Fates, 1);
		GameModel.SetHero(enemyHero);
		GameModel.EndTurn();
		
		ShadowEraCard mydyn1 = new ShadowEraCard(77, CardSet.Prophecies, 1);
		ShadowEraCard lyra = new ShadowEraCard(29, CardSet.Prophecies, 1);
		
		GameModel.AddHand(mydyn1);
		GameModel.AddHand(lyra);
		GameModel.Cast(mydyn1);
		GameModel.Cast(lyra);
		GameModel.EndTurn();
		
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		
		ShadowEraCard ioVoid = new ShadowEraCard(49, 0);
		GameModel.AddHand(ioVoid);
		
		GameModel.Cast(testCard);
		testCard.SetTarget(ioVoid);
		testCard.OnUseAbility();
		
		// Using the ability leaves all four cards in hand, and lyra is still 2/4.
		Assert.AreEqual(4, GameModel.HandCount());
		Assert.AreEqual(2, lyra.attack);
		Assert.AreEqual(4, lyra.curHealth);
		
		// Casting ioVoid with the extra true argument drops the hand to 2, makes ioVoid 4/5 and
		// raises lyra to 3/5.
		GameModel.Cast(ioVoid, true);
		
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(4, ioVoid.attack);
		Assert.AreEqual(5, ioVoid.curHealth);

		Assert.AreEqual(3, lyra.attack);
		Assert.AreEqual(5, lyra.curHealth);
		Assert.AreEqual(2, GameModel.HandCount());		
	}
}
