/*
 * Tests card 37's ability. With the hero at 10 shadow energy, it drops an enemy ally's attack from
 * 3 to 0 and leaves the hero at 9. The card is highlighted as action-ready only once its hero has
 * shadow energy. A target from CardSet.Prophecies keeps its attack, and a target carrying an
 * attached Prophecies card keeps its attack too.
 */
using System;
using SharpUnit;

public class se037_Test : TestCase
{
    ShadowEraCard testCard;
    private static int CARD_NUMBER = 37;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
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
    public void TestReduceHeroSE()
    {
        // ally1 and ally2 are passed to SetHero below, so they act as the heroes of sides 0 and 1.
        ShadowEraCard ally1 = new ShadowEraCard(2, 0);
        ShadowEraCard ally2 = new ShadowEraCard(3, 1);
        ShadowEraCard enemyAlly1 = new ShadowEraCard(21, 1);
        ShadowEraCard enemyAlly2 = new ShadowEraCard(22, 1);

        GameModel.AddAlly(enemyAlly1);
        GameModel.AddAlly(enemyAlly2);
        // Mana is raised so cost does not stop the ability.
        GameModel.availableMana = 100;

        GameModel.SetHero(ally1);
        GameModel.SetHero(ally2);

        // GetHero(testCard) resolves to side 0's hero because the card is created for side 0.
        GameModel.GetHero(testCard).SetShadowEnergy(10);

        Assert.AreEqual(10, GameModel.GetHero(testCard).shadowEnergy);
        Assert.AreEqual(3, enemyAlly1.attack);

        // The ability is checked before Cast: energy is above 0 and two enemy allies can be
        // targeted.
        Assert.True(testCard.CanUseAbility());

        GameModel.Cast(testCard);

        testCard.SetTarget(enemyAlly1);

        testCard.OnUseAbility();

        // After the ability, energy has gone from 10 to 9 and the target's attack from 3 to 0.
        Assert.AreEqual(9, GameModel.GetHero(testCard).shadowEnergy);
        Assert.AreEqual(0, enemyAlly1.attack);
    }

    [Test]
    public void AbilityWithNoResources()
    {
        GameModel.AddAlly(testCard);
        // The card is made unexhausted so that only energy decides whether it is highlighted.
        testCard.SetExhausted(false);

        //base attack/health will be reset, so set it to 0
        testCard.attack = 0;
        testCard.baseAttack = 0;

        ShadowEraCard hero1 = new ShadowEraCard(2, 0);
        GameModel.SetHero(hero1);

        ShadowEraCard ally1 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(ally1);

        // With no shadow energy on hero1, no card is highlighted.
        GameModel.GetActionReadyCards();
        Assert.AreEqual(0, GameModel.gameData.highlightedCards.Count);

        // After energy is set to 10, exactly one card, this one, is highlighted.
        hero1.shadowEnergy = 10;
        GameModel.GetActionReadyCards();
        Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count);
        Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));
    }

    [Test]
    public void TestImmuneToShadowAbilities()
    {
        ShadowEraCard hero1 = new ShadowEraCard(2, 0);
        ShadowEraCard hero2 = new ShadowEraCard(3, 1);
        ShadowEraCard enemyAlly1 = new ShadowEraCard(21, 1);
        // Same card number but from CardSet.Prophecies; this is the target expected to keep its
        // attack.
        ShadowEraCard enemyAlly2 = new ShadowEraCard(21, CardSet.Prophecies, 1);

        GameModel.AddAlly(enemyAlly2);
        GameModel.AddAlly(enemyAlly1);
        GameModel.availableMana = 100;

        GameModel.SetHero(hero1);
        GameModel.SetHero(hero2);

        GameModel.GetHero(testCard).SetShadowEnergy(10);

        Assert.AreEqual(10, GameModel.GetHero(testCard).shadowEnergy);
        Assert.AreEqual(3, enemyAlly1.attack);
        Assert.AreEqual(2, enemyAlly2.attack);

        Assert.True(testCard.CanUseAbility());

        GameModel.Cast(testCard);

        testCard.SetTarget(enemyAlly2);

        testCard.OnUseAbility();

        Assert.AreEqual(9, GameModel.GetHero(testCard).shadowEnergy);
        // The target keeps its 2 attack while energy still drops to 9.
        Assert.AreEqual(2, enemyAlly2.attack);

        GameModel.EndTurn();

        // On side 1's turn, a Prophecies card is cast onto enemyAlly1 and attached.
        ShadowEraCard attachCard = new ShadowEraCard(119, CardSet.Prophecies, 1);
        GameModel.AddHand(attachCard);
        GameModel.Cast(attachCard);
        attachCard.SetTarget(enemyAlly1);
        attachCard.OnCast();

        GameModel.EndTurn();

        // Back on side 0, the hero is expected at 10 shadow energy again.
        Assert.AreEqual(10, GameModel.GetHero(testCard).shadowEnergy);

        GameModel.Cast(testCard);

        testCard.SetTarget(enemyAlly1);

        testCard.OnUseAbility();

        // With the attachment, enemyAlly1 keeps its 3 attack and the hero is expected at 7 energy.
        Assert.AreEqual(3, enemyAlly1.attack);
        Assert.AreEqual(7, GameModel.GetHero(testCard).shadowEnergy);
    }
}
