/*
 * SharpUnit tests for Prophecies card 71 owned by side 0, each built on a fresh GameModel. They
 * expect the card to be attackable while side 1 has one ally but not after two more arrive. They
 * expect one draw when it is killed, whether by an attack or by card 147. They expect no draw and
 * its return to hand when card 132 removes it. With card 45 attached, its attack must leave the
 * enemy hero unhurt while it dies and draws.
 */
using System;

using SharpUnit;

public class ex071_Test : TestCase
{
    private ShadowEraCard testCard;

    public ex071_Test()
    {
    }

    public override void SetUp()
    {
        // Replacing the static model gives every test an empty game, so no state leaks between
        // tests.
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(71, CardSet.Prophecies, 0);        
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestStealthAbility()
    {
        GameModel.AddAlly(new ShadowEraCard(21, 0));
        ShadowEraCard attacker = new ShadowEraCard(21, 1);
        GameModel.AddAlly(attacker);
        GameModel.AddAlly(testCard);

        // After EndTurn, side 1's attacker asks for targets; with one side-1 ally on the board,
        // testCard must be among them.
        GameModel.EndTurn();
        Assert.True(GameModel.GetAttackTargets(attacker, false).Contains(testCard));

        GameModel.AddAlly(new ShadowEraCard(21, 1));
        GameModel.AddAlly(new ShadowEraCard(21, 1));
        // With three side-1 allies on the board, the same attacker must no longer see testCard.
        Assert.False(GameModel.GetAttackTargets(attacker, false).Contains(testCard));
    }

    [Test]
    public void TestDrawCardWhenKilled()
    {
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        int handCount = GameModel.HandCount();

        GameModel.AddAlly(testCard);
        ShadowEraCard enemy = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemy);
        enemy.attack = 10;
        // An attack value of 10 exceeds the card's health, so the attack kills it.
        GameModel.Attack(enemy, testCard);

        // Update advances time by 10 so the kill finishes resolving before the hand is counted.
        GameModel.Update(10f);
        Assert.AreEqual(handCount + 1, GameModel.HandCount());
    }

    [Test]
    public void TestNoDrawWhenRetreated()
    {
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));

        GameModel.AddAlly(testCard);
        ShadowEraCard freeze = new ShadowEraCard(132, 0);
        GameModel.AddHand(freeze);
        GameModel.Cast(freeze);
        freeze.SetTarget(testCard);
        freeze.OnCast();

        GameModel.Update(10f);
        // Hand 1, deck 2 and no allies: card 132 left the hand on cast, testCard came back to it,
        // and nothing was drawn.
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(2, GameModel.DeckCount());
        Assert.AreEqual(0, GameModel.AlliesCount());
    }

    [Test]
    public void TestWithConsumingFear()
    {
        ShadowEraCard oppHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(oppHero);

        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddAlly(testCard);

        testCard.Damage(testCard.maxHealth - 1);
        // Damage of maxHealth - 1 leaves exactly 1 health, checked here before card 45 is
        // attached.
        Assert.AreEqual(1, testCard.curHealth);

        GameModel.SetCurSide(1);
        ShadowEraCard consumingFear = new ShadowEraCard(45, CardSet.Prophecies, 1);
        GameModel.AddHand(consumingFear);
        GameModel.Cast(consumingFear);
        consumingFear.SetTarget(testCard);
        consumingFear.OnCast();
        Assert.AreEqual(1, testCard.AttachedCardsCount());

        GameModel.SetCurSide(0);
        GameModel.Attack(testCard, oppHero);
        testCard.Update(5f);
        // The enemy hero keeps full health while testCard ends in the graveyard; hand 1 and deck 1
        // show exactly one draw.
        Assert.AreEqual(oppHero.maxHealth, oppHero.curHealth);
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.DeckCount());
    }

    [Test]
    public void TestWithMarkOfTheFeared()
    {
        ShadowEraCard oppHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(oppHero);

        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddAlly(testCard);

        ShadowEraCard markOfTheFeared = new ShadowEraCard(147, CardSet.Fates, 1);
        GameModel.AddHand(markOfTheFeared);
        GameModel.EndTurn();
        GameModel.Cast(markOfTheFeared);
        GameModel.SetTarget(testCard, false);
        GameModel.Update(5f);
        Assert.True(GameModel.GraveyardContains(testCard));
        // The EnemyHandCount of 1 is read after EndTurn and expects side 0 to have drawn one card
        // on testCard's death.
        Assert.AreEqual(1, GameModel.EnemyHandCount());
    }
}
