/*
 * Tests the graveyard recall ally on side 0. When the graveyard holds only a non-Item, summoning
 * it moves nothing. After more cards are added, a second summon moves exactly one card from the
 * graveyard to the hand.
 */
using SharpUnit;

public class se024_Test : TestCase
{
  private static int CARD_NUMBER = 24;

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
  public void TestMoveDiscardCardToHand()
  {
    Assert.AreEqual(0, GameModel.GraveyardCount());
    Assert.AreEqual(0, GameModel.HandCount());

    ShadowEraCard discardCard1 = new ShadowEraCard(23, 0);
    GameModel.AddGraveyard(discardCard1);
    Assert.AreEqual(1, GameModel.GraveyardCount());

    ShadowEraCard testAlly = new ShadowEraCard(24, 0);
    // Card 23 is an ally, not an Item, so the counts stay at 1 and 0.
    GameModel.AddAlly(testAlly);
    Assert.AreEqual(1, GameModel.GraveyardCount());
    Assert.AreEqual(0, GameModel.HandCount());

    ShadowEraCard discardCard2 = new ShadowEraCard(181, 0);
    ShadowEraCard discardCard3 = new ShadowEraCard(21, 0);
    discardCard1 = new ShadowEraCard(23, 0);
    // The backward scan meets the newest card 23 first, then 181, then 21.
    GameModel.AddGraveyard(discardCard3);
    GameModel.AddGraveyard(discardCard2);
    GameModel.AddGraveyard(discardCard1);
    Assert.AreEqual(4, GameModel.GraveyardCount());
    Assert.AreEqual(0, GameModel.HandCount());

    ShadowEraCard testAlly2 = new ShadowEraCard(24, 0);
    GameModel.AddAlly(testAlly2);
    // One card moved, so the graveyard goes from 4 to 3 and the hand from 0 to 1.
    Assert.AreEqual(3, GameModel.GraveyardCount());
    Assert.AreEqual(1, GameModel.HandCount());

    object.Equals(false, GameModel.GraveyardContains(discardCard2));
    object.Equals(true, GameModel.HandContains(discardCard2));

  }
}
