/*
 * Tests card number 147, cast on an ally through SetTarget and OnCast. TestUseOnProtector and
 * TestUseOnDefender expect an enemy ally that starts as a Protector or Defender to lose that
 * status after one EndTurn, and the Protector test then expects a new side-0 ally to still be able
 * to target it. TestWithRetreat casts it on the caster's own card-40 ally and expects that ally to
 * be missing from card 132's targets and not targetable by its own hero.
 */
using UnityEngine;
using SharpUnit;

public class se147_Test : TestCase {
    private static int CARD_NUMBER = 147;

    private ShadowEraCard testCard;

    public se147_Test() {}

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
    }

    public override void TearDown() {
    }

    [Test]
    public void TestSetup() {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestUseOnProtector() {
        ShadowEraCard enemyAlly = new ShadowEraCard(40, 1);
        GameModel.AddAlly(enemyAlly);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.AreEqual(true, GameModel.CheckIsProtector(enemyAlly));

        testCard.SetTarget(enemyAlly);
        testCard.OnCast();
        GameModel.EndTurn();
        Assert.AreEqual(false, GameModel.CheckIsProtector(enemyAlly));

        GameModel.EndTurn();
        ShadowEraCard myAlly = new ShadowEraCard(21, 0);
        GameModel.AddAlly(myAlly);

        // Losing Protector is expected to leave the ally targetable by a card of the other side.
        Assert.AreEqual(true, GameModel.GetEnemyAlly(0).CanBeTargetedBy(myAlly));
    }

    [Test]
    public void TestUseOnDefender() {
        ShadowEraCard enemyAlly = new ShadowEraCard(52, 1);
        GameModel.AddAlly(enemyAlly);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.AreEqual(true, GameModel.CheckIsDefender(enemyAlly));

        testCard.SetTarget(enemyAlly);
        testCard.OnCast();
        GameModel.EndTurn();
        Assert.AreEqual(false, GameModel.CheckIsDefender(enemyAlly));
    }

    [Test]
    public void TestWithRetreat() {
        ShadowEraCard ally = new ShadowEraCard(40, 0);
        GameModel.AddAlly(ally);
        Assert.AreEqual(1, GameModel.AlliesCount());
        GameModel.EndTurn();

        testCard.SetTarget(ally);
        testCard.OnCast();
        GameModel.EndTurn();

        // Card 132 is built only to read its target list.
        ShadowEraCard retreat = new ShadowEraCard(132, 0);
        Assert.False(retreat.GetTargets().Contains(ally));
        Assert.False(ally.CanBeTargetedBy(GameModel.GetHero(ally)));
    }
}
