/*
 * SharpUnit tests for card 154 with a hero on each side. TestCast measures hits from a side 0 ally
 * with attack 1 into a side 1 ally. Health goes 8 to 7 before the cast. Once card 154 targets the
 * attacker it goes 7 to 4, a hit of 3. After two EndTurn calls it goes 4 to 3, a hit of 1 again.
 */
using UnityEngine;
using SharpUnit;

public class se154_Test : SharpUnit.TestCase
{
    private ShadowEraCard testCard;
    private static int CARD_NUMBER = 154;

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(CARD_NUMBER, 0);

        ShadowEraCard h0 = new ShadowEraCard(1, 0);
        GameModel.SetHero(h0);
        ShadowEraCard h1 = new ShadowEraCard(1, 1);
        GameModel.SetHero(h1);
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test] 
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [SharpUnit.Test] 
    public void TestCast()
    {
        ShadowEraCard c1 = new ShadowEraCard(47, 0);
        c1.attack = 1;
        c1.curHealth = 100;
        GameModel.AddAlly(c1);

        ShadowEraCard c0 = new ShadowEraCard(40, 1);
        c0.SetHealth(8);
        GameModel.AddAlly(c0);

        GameModel.Attack(c1, c0);
        Assert.AreEqual(7, c0.curHealth);

        testCard.SetTarget(c1);
        testCard.OnCast();

        GameModel.Attack(c1, c0);
        Assert.AreEqual(4, c0.curHealth);

        GameModel.EndTurn();
        GameModel.EndTurn();

        GameModel.Attack(c1, c0);
        Assert.AreEqual(3, c0.curHealth);
    }
}
