/*
 * SharpUnit tests for Prophecies card 80 owned by side 0, with a hero on each side set up in
 * SetUp. They check that the cast card is not offered as an attack target. They check that a
 * side-1 artifact is its only ability target, and that a copy the owner already holds blocks that
 * target. Taking card 63 from side 1 must move the attack bonus from the enemy ally to the owner's
 * ally and put testCard in the deck.
 */
using System;

using SharpUnit;

public class ex080_Test : TestCase
{
    private ShadowEraCard testCard;

    public ex080_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(80, CardSet.Prophecies, 0);
        GameModel.SetHero(new ShadowEraCard(1, 0));
        GameModel.SetHero(new ShadowEraCard(1, 1));
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAllyIsStealth()
    {
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        ShadowEraCard enemy = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemy);
        // The enemy ally is unexhausted so that it can attack at all.
        enemy.SetExhausted(false);

        GameModel.SetCurSide(1);
        // Only one attack target is expected even though side 0 has both a hero and testCard, so
        // the stealthed ally must be left out.
        Assert.AreEqual(1, GameModel.GetAttackTargets(enemy, false).Count);
    }

    [Test]
    public void TestGetTarget()
    {
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        GameModel.AddItem(new ShadowEraCard(62, 1));
        GameModel.AddAlly(testCard);
        // Only the side-1 card 62 item counts as a target; the side-1 ally is not one.
        Assert.AreEqual(1, testCard.GetAbilityTargets().Count);
    }

    [Test]
    public void TestAbility()
    {
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        ShadowEraCard ally = new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);
        int attack = ally.attack;

        GameModel.SetCurSide(1);
        ShadowEraCard keeperOfTime = new ShadowEraCard(63, 1);
        GameModel.AddHand(keeperOfTime);
        GameModel.Cast(keeperOfTime);

        ShadowEraCard enemy = new ShadowEraCard(21, 1);
        GameModel.AddHand(enemy);
        GameModel.Cast(enemy);

        // While card 63 is on side 1, the newly summoned side-1 ally shows 1 more attack than side
        // 0's ally.
        Assert.AreEqual(attack + 1, enemy.attack);

        GameModel.EndTurn();
        GameModel.Cast(testCard);
        testCard.SetTarget(keeperOfTime);
        // Casting testCard again while in play starts the ability, and card 63 is set as its
        // target.
        testCard.OnUseAbility();
        GameModel.Update(10f);
        testCard.Update(10f);

        Assert.True(keeperOfTime.ownerSide == testCard.ownerSide);
        Assert.True(GameModel.DeckContains(testCard));
        // After the swap, the enemy ally is back to the base attack and side 0's ally has gained
        // the +1.
        Assert.AreEqual(attack, enemy.attack);
        Assert.AreEqual(attack + 1, ally.attack);
    }

    [Test]
    public void TestTargetUnique()
    {
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        GameModel.AddItem(new ShadowEraCard(62, 1));
        GameModel.AddItem(new ShadowEraCard(62, 0));
        GameModel.AddAlly(testCard);

        // Both sides hold card 62, so the enemy copy is refused.
        Assert.AreEqual(0, testCard.GetAbilityTargets().Count);

        // Destroying side 0's copy with 99 damage and letting Update resolve it makes the enemy
        // copy a target again.
        GameModel.GetItem(0).Damage(99);

        GameModel.Update(2f);
        Assert.AreEqual(1, testCard.GetAbilityTargets().Count);
    }
}
