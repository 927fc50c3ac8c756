/*
 * Tests for the hero with card number 8, checking that its ability heals the hero and an ally.
 * Each test starts from a new GameModel with that hero set on side 0.
 */
using SharpUnit;

using UnityEngine;

public class se008_Test : TestCase
{
    private static int CARD_NUMBER = 8;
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
    public void HeroIsHealed()
    {
        testCard.shadowEnergy = 3;
        testCard.curHealth = testCard.maxHealth - 10;
        Assert.AreEqual(true, testCard.CanUseAbility());

        testCard.SetTarget(testCard);
        testCard.OnUseAbility();
        testCard.Update(3.0f);
        // The hero starts 10 below max and must end at 19. That matches a 3-point heal only when
        // maxHealth is 26.
        Assert.AreEqual(19, testCard.curHealth);
    }

    [Test]
    public void AllyIsHealed()
    {
        var ally = new ShadowEraCard(26, 0);
        GameModel.AddAlly(ally);

        testCard.shadowEnergy = 4;
        ally.curHealth = ally.maxHealth - 1;
        // With 4 energy and one ally missing 1 health, the ally alone makes the ability usable.
        Assert.AreEqual(true, testCard.CanUseAbility());

        testCard.SetTarget(ally);
        testCard.OnUseAbility();

        // The expected value is absolute, so it depends on the max health of card 26.
        Assert.AreEqual(3, ally.curHealth);
    }
}
