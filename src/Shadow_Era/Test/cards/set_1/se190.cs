/*
 * Tests card 190 on a new GameModel per test. With the card equipped, each ally that enters play
 * starts with frozenCountdown 2. The countdown is expected to fall by 0.5 per EndTurn until it
 * reaches 0.
 */
using SharpUnit;
using UnityEngine;
public class se190_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 190;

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
  public void TestOnCast() {
    ShadowEraCard hero1 = new ShadowEraCard(1, Player.ONE);
    GameModel.SetHero(hero1);
    ShadowEraCard hero2 = new ShadowEraCard(1, Player.TWO);
    GameModel.SetHero(hero2);
    ShadowEraCard ally1 = new ShadowEraCard(21, Player.ONE);
    ShadowEraCard ally2 = new ShadowEraCard(21, Player.TWO);
    GameModel.AddItem(testCard);
    GameModel.AddAlly(ally1);
    // The first ally starts at 2 and is at 1.5 after one turn end.
    Assert.AreEqual(2, ally1.frozenCountdown);
    GameModel.EndTurn();
    Assert.AreEqual(1.5f, ally1.frozenCountdown);
    // The second ally enters one turn later, so its countdown trails the first by 0.5 at every
    // check, for example 1.5 against 1.
    GameModel.AddAlly(ally2);
    Assert.AreEqual(2, ally2.frozenCountdown);
    GameModel.EndTurn();
    Assert.AreEqual(1, ally1.frozenCountdown);
    Assert.AreEqual(1.5f, ally2.frozenCountdown);
    GameModel.EndTurn();
    Assert.AreEqual(0.5f, ally1.frozenCountdown);
    Assert.AreEqual(1, ally2.frozenCountdown);
    GameModel.EndTurn();
    Assert.AreEqual(0, ally1.frozenCountdown);
    Assert.AreEqual(0.5f, ally2.frozenCountdown);
    // Both countdowns stay at 0 after this extra turn end rather than going below it.
    GameModel.EndTurn();
    Assert.AreEqual(0, ally1.frozenCountdown);
    Assert.AreEqual(0, ally2.frozenCountdown);
  }
}
