/*
 * Tests card 200. When side one's hero attacks an enemy ally, the ally is expected to leave play
 * and go to the enemy hand. If that hand already holds 7 cards, the ally stays in play and the
 * hand is unchanged.
 */
using SharpUnit;
using UnityEngine;
public class se200_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 200;

  override public void SetUp() {
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(CARD_NUMBER, Player.ONE);
  }

  override public void TearDown() {
  }

  [Test]
  public void TestSetup() {
    Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
  }

  [Test]
  public void TestReturnToHand() {
    ShadowEraCard hero = new ShadowEraCard(1, Player.ONE);
    ShadowEraCard ally = new ShadowEraCard(21, Player.TWO);
    GameModel.SetHero(hero);
    GameModel.AddAlly(ally);
    GameModel.AddItem(testCard);
    Assert.AreEqual(0, GameModel.EnemyHandCount());
    Assert.AreEqual(1, GameModel.EnemyAlliesCount());
    // Enemy allies go from 1 to 0 and the enemy hand from 0 to 1, and the card in the hand is the
    // attacked ally itself.
    GameModel.Attack(hero, ally);
    Assert.AreEqual(0, GameModel.EnemyAlliesCount());
    Assert.AreEqual(1, GameModel.EnemyHandCount());
    Assert.True(GameModel.EnemyHandContains(ally));
  }

  [Test]
  public void TestNotReturnToHand() {
    ShadowEraCard hero = new ShadowEraCard(1, Player.ONE);
    ShadowEraCard ally = new ShadowEraCard(21, Player.TWO);
    GameModel.SetHero(hero);
    GameModel.AddAlly(ally);
    GameModel.AddItem(testCard);
    // Seven side-two cards are added to the hand, and the next assertion confirms they count as
    // the enemy hand.
    GameModel.AddHand(new ShadowEraCard(21, Player.TWO));
    GameModel.AddHand(new ShadowEraCard(21, Player.TWO));
    GameModel.AddHand(new ShadowEraCard(21, Player.TWO));
    GameModel.AddHand(new ShadowEraCard(21, Player.TWO));
    GameModel.AddHand(new ShadowEraCard(21, Player.TWO));
    GameModel.AddHand(new ShadowEraCard(21, Player.TWO));
    GameModel.AddHand(new ShadowEraCard(21, Player.TWO));
    Assert.AreEqual(7, GameModel.EnemyHandCount());
    Assert.AreEqual(1, GameModel.EnemyAlliesCount());
    // With the enemy hand at 7, both the enemy ally count and the hand size are expected to stay
    // unchanged.
    GameModel.Attack(hero, ally);
    Assert.AreEqual(1, GameModel.EnemyAlliesCount());
    Assert.AreEqual(7, GameModel.EnemyHandCount());
  }

}
