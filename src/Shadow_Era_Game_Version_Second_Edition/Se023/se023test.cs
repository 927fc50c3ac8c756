/*
 * Tests the resource-destroying ally's summon flags and its trigger condition. A new card is
 * justSummoned but not summonedAlready, and EndTurn swaps both flags. Summoning it with 3 own
 * resources against 4 enemy ones brings the enemy down to 3. With 4 own against 3 enemy, the
 * condition fails and the enemy keeps all 3. Side-1 cards passed to AddResource count as enemy
 * resources.
 */
using SharpUnit;

public class se023_Test : TestCase
{
  private static int CARD_NUMBER = 23;

  private ShadowEraCard testCard;

  public override void SetUp()
  {
    GameModel.model = new GameModel();

    testCard = new ShadowEraCard(CARD_NUMBER, 0);
  }

  public override void TearDown()
  {
  }

  [Test]
  public void TestSummon()
  {
    // Both flags are already set by construction, before the card is placed anywhere.
    Assert.AreEqual(false, testCard.summonedAlready);
    Assert.AreEqual(true, testCard.justSummoned);

    GameModel.AddAlly(testCard);
    // Adding to the board alone does not change the flags.
    Assert.AreEqual(true, testCard.justSummoned);
    Assert.AreEqual(false, testCard.summonedAlready);

    // Ending the turn is what marks the card as summoned already and no longer just summoned.
    GameModel.EndTurn();
    Assert.AreEqual(false, testCard.justSummoned);
    Assert.AreEqual(true, testCard.summonedAlready);
  }

  [Test]
  public void TestDestroyResource()
  {
    Assert.AreEqual(0, GameModel.ResourcesCount());
    Assert.AreEqual(0, GameModel.EnemyResourcesCount());

    ShadowEraCard card1 = new ShadowEraCard(21, 0);
    GameModel.AddResource(card1);
    ShadowEraCard card2 = new ShadowEraCard(21, 0);
    GameModel.AddResource(card2);
    ShadowEraCard card3 = new ShadowEraCard(21, 0);
    GameModel.AddResource(card3);
    Assert.AreEqual(3, GameModel.ResourcesCount());

    ShadowEraCard enemyCard1 = new ShadowEraCard(21, 1);
    GameModel.AddResource(enemyCard1);
    ShadowEraCard enemyCard2 = new ShadowEraCard(21, 1);
    GameModel.AddResource(enemyCard2);
    ShadowEraCard enemyCard3 = new ShadowEraCard(21, 1);
    GameModel.AddResource(enemyCard3);
    ShadowEraCard enemyCard4 = new ShadowEraCard(21, 1);
    GameModel.AddResource(enemyCard4);
    Assert.AreEqual(4, GameModel.EnemyResourcesCount());

    GameModel.AddAlly(testCard);

    // The first enemy resource is updated before counting. With 4 enemy against 3 own resources,
    // the hit from the summon leaves 3.
    GameModel.GetEnemyResource(0).Update(3);
    Assert.AreEqual(3, GameModel.EnemyResourcesCount());
  }

  [Test]
  public void TestUnableToDestroyResource()
  {
    Assert.AreEqual(0, GameModel.ResourcesCount());
    Assert.AreEqual(0, GameModel.EnemyResourcesCount());

    ShadowEraCard card1 = new ShadowEraCard(21, 0);
    GameModel.AddResource(card1);
    ShadowEraCard card2 = new ShadowEraCard(21, 0);
    GameModel.AddResource(card2);
    ShadowEraCard card3 = new ShadowEraCard(21, 0);
    GameModel.AddResource(card3);
    ShadowEraCard card4 = new ShadowEraCard(21, 0);
    GameModel.AddResource(card4);
    Assert.AreEqual(4, GameModel.ResourcesCount());

    ShadowEraCard enemyCard1 = new ShadowEraCard(21, 1);
    GameModel.AddResource(enemyCard1);
    ShadowEraCard enemyCard2 = new ShadowEraCard(21, 1);
    GameModel.AddResource(enemyCard2);
    ShadowEraCard enemyCard3 = new ShadowEraCard(21, 1);
    GameModel.AddResource(enemyCard3);
    Assert.AreEqual(3, GameModel.EnemyResourcesCount());


    GameModel.AddAlly(testCard);

    // With 4 own against 3 enemy, OnSummoned returns before hitting anything, so the count stays
    // 3.
    GameModel.GetEnemyResource(0).Update(3);
    Assert.AreEqual(3, GameModel.EnemyResourcesCount());
  }
}
