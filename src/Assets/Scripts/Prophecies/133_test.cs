/*
 * Checks that the armor's ability sets the targeted enemy ally's attack to 0 by zeroing its base
 * attack and recomputing its attack.
 */
using SharpUnit;
using UnityEngine;
using System.Linq;

public class AttackNullifyingArmor_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(133, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
	[Test]
	public void TestUseAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0); //random hero
		GameModel.SetHero(hero);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		ShadowEraCard enemyAlly = new ShadowEraCard(40, 1);
		GameModel.AddAlly(enemyAlly);
		ShadowEraCard ally = new ShadowEraCard(21, 0); // friendly ally
		GameModel.AddAlly(ally);

		testCard.SetTarget(enemyAlly);
        // The ability body is called directly on the target set above, instead of going through
        // Cast.
        testCard.OnUseAbility();
        Assert.AreEqual(0 , enemyAlly.attack );
	}
}
