/*
 * Tests for the hero with card number 11. The first test checks that the ability removes an enemy
 * item. The second checks that the AI declines to act when the only destructible item is its own.
 * Each test starts from a fresh GameModel with this hero on side 0.
 */
using SharpUnit;

using UnityEngine;

public class se011_Test : TestCase
{
    private static int CARD_NUMBER = 11;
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
    public void TestTargetIsDestroyed()
    {
        var enemyHero = new ShadowEraCard(2,1);
        GameModel.SetHero(enemyHero);

        var item = new ShadowEraCard(161, 1);
        GameModel.AddItem(item);

        testCard.shadowEnergy = 4;

        // A single enemy item is enough to make the ability usable at 4 energy.
        Assert.AreEqual(true, testCard.CanUseAbility());

        testCard.SetTarget(item);
        testCard.OnUseAbility();
        item.Update(3.0f);
        Assert.AreEqual(0, GameModel.EnemyItemsCount());
    }

    [Test]
    public void TestAI()
    {
        GameModel.SetHero(new ShadowEraCard(1, 1));

        var heroCard = new ShadowEraCard(155,0);

        GameModel.AddDeck(heroCard);
        GameModel.AddDeck(new ShadowEraCard(155,0));
        GameModel.AddDeck(new ShadowEraCard(155,0));
        GameModel.AddDeck(new ShadowEraCard(155,0));
        GameModel.AddDeck(new ShadowEraCard(155,1));
        GameModel.AddDeck(new ShadowEraCard(155,1));
        GameModel.AddDeck(new ShadowEraCard(155,1));
        GameModel.AddDeck(new ShadowEraCard(155,1));

        var shadowCard = new ShadowEraCard(155,0);
        // The only item on the board belongs to side 0, so any ability target is friendly.
        GameModel.AddItem(shadowCard);

        testCard.shadowEnergy = 10;

        AIController controller = new AIController();

        controller.ResetTimeout();

        var bs = controller.GetBestCard();
        // The test expects GetBestCard to return -1 here, where the only target the ability offers
        // is a friendly item.
        Assert.AreEqual(-1, bs);

    }
}
