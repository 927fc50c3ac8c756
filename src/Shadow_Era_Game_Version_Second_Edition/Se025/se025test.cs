/*
 * Tests the haste ally. Cast from hand, it can attack at once while a plain ally cast the same way
 * cannot. After it is destroyed, it ends up back on the board, but exhausted, once the side-0 hero
 * attacks with item 195 in play.
 */
using SharpUnit;

public class se025_Test : TestCase
{
  private static int CARD_NUMBER = 25;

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
  public void TestSetup()
  {
    Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
  }

  [Test]
  public void TestSummoned()
  {
    ShadowEraCard enemy = new ShadowEraCard(21, 1);
    GameModel.AddAlly(enemy);

    ShadowEraCard otherAlly = new ShadowEraCard(21, 0);
    GameModel.AddHand(otherAlly);
    GameModel.Cast(otherAlly);

    Assert.True(GameModel.AlliesContains(otherAlly));
    // This is the baseline: a freshly cast ally without haste cannot attack yet.
    Assert.False(otherAlly.CanAttack());

    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);

    Assert.True(GameModel.AlliesContains(testCard));
    Assert.True(testCard.CanAttack());
  }

  [Test]
  public void TestReturned()
  {
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);

    Assert.False(testCard.isExhausted);
    Assert.True(testCard.CanAttack());

    // 99 damage exceeds its 1 health, and the update moves it from the allies to the graveyard.
    testCard.Damage(99);
    testCard.Update(2);


    Assert.AreEqual(0, GameModel.AlliesCount());
    Assert.AreEqual(1, GameModel.GraveyardCount());

    ShadowEraCard testItem = new ShadowEraCard(195, 0);
    GameModel.AddItem(testItem);
    ShadowEraCard testHero = new ShadowEraCard(1, 0);
    GameModel.SetHero(testHero);
    ShadowEraCard testEnemyHero = new ShadowEraCard(1, 1);
    GameModel.SetHero(testEnemyHero);

    GameModel.Attack(testHero, testEnemyHero);

    Assert.AreEqual(1, GameModel.AlliesCount());
    Assert.True(GameModel.AlliesContains(testCard));
    // It is back among the allies but exhausted, unlike after its first cast.
    Assert.True(testCard.isExhausted);
  }

}
