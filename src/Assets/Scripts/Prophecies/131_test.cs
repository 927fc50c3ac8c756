/*
 * Tests card 131 as the hero's armor with the hero at 2 shadow energy. An enemy ally's attack must
 * leave the armor in play. An Ice attack must deal one less damage and set the attacker on fire.
 */
using SharpUnit;
using UnityEngine;
using System.Linq;

public class FireWardArmor_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(131, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
    
    [Test]
    public void TestNoDurabilityLoss()
    {
        ShadowEraCard hero = new ShadowEraCard(5,0);
        GameModel.SetHero(hero);
        GameModel.AddHand(testCard); 
        GameModel.Cast(testCard);
        Assert.True(GameModel.GetArmor(hero) == testCard);
        // 2 is the lowest shadow energy at which the armor's durability and damage effects apply.
        hero.shadowEnergy = 2;
        ShadowEraCard ally = new ShadowEraCard(21, 1);
        GameModel.AddAlly(ally);
        GameModel.SetCurSide(1); // need to set or else the "can't attack this turn" condition is triggered;
        GameModel.Attack(ally, hero);
        Assert.True(GameModel.ItemsContains(testCard));
    }
    
    [Test]
    public void TestDamageReduceAndAblaze()
    {
		ShadowEraCard hero = new ShadowEraCard(5, 0);
		GameModel.SetHero(hero);
		int healthBeforeMove = hero.curHealth;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.True(GameModel.GetArmor(hero) == testCard);
		hero.shadowEnergy = 2;
		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);
		// The reduction applies only to Ice damage, so the attack type is set before attacking.
		ally.attackType = AttackTypeEnum.Ice;
		// The attacker is on side 1 and targets the armor's hero, so entering combat calls
		// SetOnFire on it.
		GameModel.Attack(ally, hero);
		GameModel.Update(10);
		Assert.AreEqual(healthBeforeMove - ally.attack + 1, hero.curHealth); //we add back the reduced amount
		Assert.True(ally.isOnFire);         //test if it will be burnt
    }
}
