/*
 * Tests a protector card: once it is cast, GameModel reports the hero as a protector, and after it
 * is destroyed it does not; in TestEffect, after the turn passes, the enemy counts one protector
 * and the enemy's Holy Water can target only hero1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SharpUnit;

public class se175_Test : TestCase
{
    private ShadowEraCard testCard;
    private ShadowEraCard heroCard;
    #region Setup/Shutdown 
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        heroCard = new ShadowEraCard(2, 0);
        GameModel.SetHero(heroCard);
    }
    public override void TearDown()
    {
    } // Called for each test
    #endregion

    private static int CARD_NUMBER = 175;

    [Test]
    public void TestSetup()
    {
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.True(GameModel.CheckIsProtector(heroCard));
        testCard.Damage(99);
        Assert.False(GameModel.CheckIsProtector(heroCard));
    }

    [Test]
    public void TestEffect()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero1);
        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero2);
        // A friendly ally gives the enemy spell more than one possible card, so a single target of
        // hero1 shows that the protector limits the choice.
        ShadowEraCard tank1 = new ShadowEraCard(21, 0);
        GameModel.AddAlly(tank1);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // After EndTurn side 1 is current, so side 0's protector is counted as an enemy one.
        GameModel.EndTurn();
        int count = GameModel.EnemyProtectorCount();
        Assert.AreEqual(1,count);

        ShadowEraCard armor = new ShadowEraCard(71, 1); // Holy Water
        GameModel.AddHand(armor);
        GameModel.Cast(armor);
        List<ShadowEraCard> targets = armor.GetTargets();
        Assert.AreEqual(1, targets.Count);
        Assert.True(targets[0] == hero1);
    }
}
