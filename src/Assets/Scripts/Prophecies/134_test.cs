using SharpUnit;
using UnityEngine;
using System.Linq;

public class HealthBoostArmor_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(134, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
	[Test]
	public void TestIncreaseHealth()//only increase health
	{
        ShadowEraCard hero = new ShadowEraCard(7, 0); //random hero
        GameModel.SetHero(hero);
        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);
        int allyOrigHealth = ally.curHealth;
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(allyOrigHealth + 2, ally.curHealth); // increase
        // Destroying the armor with 99 damage must remove the bonus and bring health back to its
        // value before the cast.
        testCard.Damage(99);
        Assert.AreEqual(allyOrigHealth, ally.curHealth); // decrease; means we havent messed up the ally orig health somewhere

    }
	[Test]
	public void TestWithShard() // this is a more complex interaction
	{
        ShadowEraCard hero = new ShadowEraCard(7, 0); //random hero
        GameModel.SetHero(hero);
        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);
        int allyOrigHealth = ally.curHealth;
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(allyOrigHealth + 2, ally.curHealth); // increase
        // This card is built without a CardSet, unlike testCard.
        ShadowEraCard longRangeAmulet = new ShadowEraCard(128, 0); //long range amulet
        GameModel.AddHand(longRangeAmulet);
        GameModel.Cast(longRangeAmulet);
        // With this item in play, the ally's health is expected to be 1 despite the +2 bonus.
        Assert.AreEqual(1, ally.curHealth); // decrease to 1
        longRangeAmulet.Damage(99);
        longRangeAmulet.Update(3);

    }
}
