/*
 * Unit tests for the hero with card number 7, each starting from a fresh GameModel with that hero
 * on side 0. They build board state through GameModel, set shadow energy, and drive the ability
 * through CanUseAbility, StartTargeting, SetTarget and OnUseAbility. The cases cover removing one
 * of two attached cards from an ally, clearing poison and fire, and clearing a disable countdown
 * and exhaustion. GameModel.model is static, so replacing it in SetUp is what keeps tests from
 * seeing each other's state.
 */
using System;
using SharpUnit;

using UnityEngine;

public class se007_Test : TestCase
{
    static int CARD_NUMBER = 7;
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
    public void EffectIsRemoved()
    {
        ShadowEraCard testHero = new ShadowEraCard(5, 1);
        GameModel.SetHero(testHero);

        ShadowEraCard ally = new ShadowEraCard(21, 1);
        GameModel.AddAlly(ally);

        ShadowEraCard testAction = new ShadowEraCard(67, 1);
        ShadowEraCard testAnother = new ShadowEraCard(67, 1);
        testAction.SetTarget(ally);
        // Two casts of card 67 on the same ally give it the two attached cards that the later
        // count starts from.
        testAction.OnCast();

        testAnother.SetTarget(ally);
        testAnother.OnCast();

        // The same board is checked at 1 and at 5 energy, so only the energy amount changes the
        // answer.
        testCard.shadowEnergy = 1;

        Assert.AreEqual(false, testCard.CanUseAbility());
        testCard.shadowEnergy = 5;

        Assert.AreEqual(true, testCard.CanUseAbility());

        Assert.AreEqual(2, ally.attachedCards.Count);
        testCard.StartTargeting();

        testCard.SetTarget(testAction);
        testCard.OnUseAbility();

        testAction.Update(4.0f);

        Assert.AreEqual(1, ally.attachedCards.Count);

    }

    [Test]
    public void TestRemoveNegativeEffects()
    {
        testCard.shadowEnergy = 20;

        // With no afflicted card on the board the ability must be refused, even with 20 energy.
        Assert.False(testCard.CanUseAbility());

        var testAlly = new ShadowEraCard(21, 0);
        GameModel.AddAlly(testAlly);

        testAlly.Poison(null);

        Assert.True(testAlly.isPoisoned);

        Assert.True(testCard.CanUseAbility());

        testCard.SetOnFire(null);

        Assert.True(testCard.isOnFire);
        // Both the burning hero and the poisoned ally count, so the target list holds exactly two.
        Assert.AreEqual(2, testCard.GetAbilityTargets().Count);

        testCard.SetTarget(testCard);
        testCard.OnUseAbility();

        Assert.False(testCard.isOnFire);

        testCard.StartTargeting();
        testCard.SetTarget(testAlly);
        testCard.OnUseAbility();
        Assert.False(testAlly.isPoisoned);

    }

    [Test]
    public void TestWithDisabled()
    {
        testCard.shadowEnergy = 20;

        Assert.False(testCard.CanUseAbility());

        var testAlly = new ShadowEraCard(21, 0);
        GameModel.AddAlly(testAlly);

        GameModel.EndTurn();
        testAlly.Disable(3);
        GameModel.EndTurn();

        Assert.True(testCard.CanUseAbility());

        Assert.AreEqual(1, testCard.GetAbilityTargets().Count);

        testCard.StartTargeting();
        testCard.SetTarget(testAlly);
        testCard.OnUseAbility();

        // A disable of 3 must be fully cleared, and the ally must also be left ready to act.
        Assert.AreEqual(0, testAlly.disabledCountdown);
        Assert.False(testAlly.isExhausted);
    }
    
}
