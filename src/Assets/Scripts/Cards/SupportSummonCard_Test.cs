/*
 * Tests SupportSummonCard against several enemy allies, each built from a number with side 1. In
 * each case the ally is targeted on cast, and the test checks that an effect it showed before
 * suppression no longer applies.
 */
using UnityEngine;
using SharpUnit;

public class SupportSummonCard_Test : TestCase {
    ShadowEraCard testCard;

    public SupportSummonCard_Test() {}

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(6, CardSet.Prophecies, 0);
    }

    public override void TearDown() {}

    [Test]
    public void TestAbility() {
        ShadowEraCard target = new ShadowEraCard(43, 1);
        GameModel.AddAlly(target);
        // After casting and targeting, testCard must be among the allies.
        GameModel.Cast(testCard);
        testCard.SetTarget(target);
        testCard.OnCast();
        Assert.True(GameModel.AlliesContains(testCard));
        target.Damage(2);
        // Damage of 2 on the suppressed target is expected to land in full.
        Assert.AreEqual(target.maxHealth - 2, target.curHealth);
    }

    [Test]
    public void TestCancel() {
        PlayerController p = new PlayerController();
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.True(GameModel.CurGameState() == GameState.GameStateType.target);
        p.CancelTargeting();
        // Cancelling targeting is expected to return to the action state and still leave testCard
        // in play, through the unconditional AddAlly in OnCast.
        testCard.Update(3);
        Assert.True(GameModel.CurGameState() == GameState.GameStateType.action);
        Assert.True(GameModel.AlliesContains(testCard));
    }

    [Test]
    public void TestRemoveStealth() {
        ShadowEraCard target = new ShadowEraCard(29, 1);
        GameModel.AddAlly(target);
        ShadowEraCard attacker = new ShadowEraCard(21, 0);
        GameModel.AddAlly(attacker);
        // target cannot be attacked before suppression and can be attacked after it.
        Assert.False(target.CanBeAttackedBy(attacker));
        GameModel.Cast(testCard);
        testCard.SetTarget(target);
        testCard.OnCast();
        Assert.True(target.CanBeAttackedBy(attacker));
    }

    [Test]
    public void TestWithDeathbone() {
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        ShadowEraCard ally = new ShadowEraCard(41, 1);
        GameModel.AddAlly(ally);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();
        // The suppressed ally takes 10 damage from hero and is updated. The hero's health is then
        // expected to be unchanged, still at its maximum.
        ally.Damage(10, 0, hero);
        ally.Update(10);
        Assert.AreEqual(hero.maxHealth, hero.curHealth);
    }

    [Test]
    public void TestWithAeon() {
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        ShadowEraCard ally = new ShadowEraCard(40, 1);
        GameModel.AddAlly(ally);
        Assert.True(GameModel.CheckIsProtector(ally));
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();
        // CheckIsProtector is true for ally before suppression and false after it.
        Assert.False(GameModel.CheckIsProtector(ally));
    }

    [Test]
    public void TestWithCobraDemon() {
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero2);
        ShadowEraCard card = new ShadowEraCard(56, 1);
        GameModel.AddAlly(card);
        GameModel.Cast(testCard);
        testCard.SetTarget(card);
        testCard.OnCast();
        // testCard gains 10 health, and after EndTurn the suppressed card attacks it. testCard is
        // expected not to be poisoned.
        testCard.GainHealth(10);
        GameModel.EndTurn();
        GameModel.Attack(card, testCard);
        Assert.False(testCard.isPoisoned);
    }

    [Test]
    public void TestWithSpark() {
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero2);
        ShadowEraCard card = new ShadowEraCard(124, 1);
        GameModel.AddAlly(card);
        ShadowEraCard card2 = new ShadowEraCard(124, 1);
        GameModel.AddAlly(card2);
        // Both copies start at 2 attack and 2 health.
        Assert.AreEqual(2, card.attack);
        Assert.AreEqual(2, card.curHealth);
        GameModel.Cast(testCard);
        testCard.SetTarget(card);
        testCard.OnCast();
        // Only the targeted copy drops to 1 and 1, while card2 stays at 2 and 2, so the recompute
        // in OnCast changes the targeted card alone.
        Assert.AreEqual(1, card.attack);
        Assert.AreEqual(1, card.curHealth);
        Assert.AreEqual(2, card2.attack);
        Assert.AreEqual(2, card2.curHealth);
    }
}
