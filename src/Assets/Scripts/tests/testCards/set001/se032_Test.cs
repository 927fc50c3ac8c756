/*
 * Tests card 32 on side 0. Once in play on its owner's turn, it adds 1 attack to each friendly
 * ally, itself included, and a second copy cannot be cast. The bonus is gone on the other side's
 * turn and back on the owner's, and it ends when the card reaches the graveyard.
 */
using SharpUnit;

public class se032_Test : TestCase
{
    ShadowEraCard testCard;
    ShadowEraCard hero;
    ShadowEraCard enemyHero;
    private static int CARD_NUMBER = 32;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        // Both heroes are card 1, one per side, so GameModel has a hero for each side.
        hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        enemyHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(enemyHero);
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
    public void TestOnSummoned()
    {
        ShadowEraCard ally = new ShadowEraCard(21, 0);

        GameModel.AddAlly(ally);

        //otherwise tests fail
        Assert.AreEqual(ally.attack, ally.baseAttack);
        Assert.AreEqual(testCard.attack, testCard.baseAttack);

        // The bonus applies only on the owner's turn, so side 0 is made current before the card
        // enters.
        GameModel.SetCurSide(0);

        GameModel.AddAlly(testCard);

        Assert.AreEqual(ally.attack, ally.baseAttack + 1);
        Assert.AreEqual(testCard.attack, testCard.baseAttack + 1);

        ShadowEraCard secondTestCard = new ShadowEraCard(CARD_NUMBER, 0);

        // The second copy is not in play; CanCast is expected to refuse while the first copy is.
        Assert.AreEqual(false, secondTestCard.CanCast());

        // One EndTurn passes play to side 1, where the bonus is expected to be gone.
        GameModel.EndTurn();

        Assert.AreEqual(ally.attack, ally.baseAttack);
        Assert.AreEqual(testCard.attack, testCard.baseAttack);

        GameModel.EndTurn();

        Assert.AreEqual(ally.attack, ally.baseAttack + 1);
        Assert.AreEqual(testCard.attack, testCard.baseAttack + 1);

        // 4 damage, then Update(5f), so the card's death can finish before the graveyard check.
        testCard.Damage(4);
        testCard.Update(5f);

        Assert.True(GameModel.GraveyardContains(testCard));

        Assert.AreEqual(ally.attack, ally.baseAttack);
        Assert.AreEqual(testCard.attack, testCard.baseAttack);
    }
}
