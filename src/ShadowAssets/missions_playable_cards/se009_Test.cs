/*
 * Tests for the hero with card number 9. A freshly cast, exhausted ally targeted by the ability
 * must become unexhausted and gain ambush and stealth. Both grants must be gone after two EndTurn
 * calls. Setup matches the other hero tests, with a fresh GameModel and this hero on side 0.
 */
using SharpUnit;

using UnityEngine;

public class se009_Test : TestCase
{
    private static int CARD_NUMBER = 9;
    private ShadowEraCard testCard;
    
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        GameModel.SetHero(testCard);
    }
    
    public override void TearDown()
    {
    }
    
    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void AbilityGained()
    {
        var enemyHero = new ShadowEraCard(1,1);
        GameModel.SetHero(enemyHero);

        var ally = new ShadowEraCard(21, 0);
        GameModel.AddHand(ally);
        GameModel.Cast(ally);
        Assert.AreEqual(true, ally.isExhausted);
        // Confirms the ally is still in its just-summoned state, so the later loss of exhaustion
        // comes from the ability.
        Assert.AreEqual(true, ally.justSummoned && !ally.summonedAlready);

        testCard.shadowEnergy = 4;

        Assert.AreEqual(true, testCard.CanUseAbility());

        testCard.SetTarget(ally);
        testCard.OnUseAbility();

        // Asked through GameModel rather than the card, so the answer includes the grants this
        // hero supplies.
        Assert.True(GameModel.CheckHasAmbush(ally));
        Assert.True(GameModel.CheckHasStealth(ally));

        Assert.AreEqual(false, ally.isExhausted);
        GameModel.EndTurn();
        GameModel.EndTurn();

        // Checks that the grants last only until a later turn and do not stay on the ally.
        Assert.False(GameModel.CheckHasAmbush(ally));
        Assert.False(GameModel.CheckHasStealth(ally));
    }

}
