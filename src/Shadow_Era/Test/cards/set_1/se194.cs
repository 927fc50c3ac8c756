/*
 * Verifies that card 194's durability, starting at 2, is spent only when its hero attacks. An
 * enemy ally attacking the hero leaves it at 2, and the hero attacking that ally lowers it to 1.
 */
using SharpUnit;
using UnityEngine;
public class se194_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 194;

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
  public void TestDonotReduceDurabilityWhenDefend() {
    ShadowEraCard hero = new ShadowEraCard(2, Player.ONE);
    ShadowEraCard ally = new ShadowEraCard(21, Player.TWO);
    GameModel.SetHero(hero);
    GameModel.AddItem(testCard);
    GameModel.AddAlly(ally);
    Assert.AreEqual(2, testCard.durability);
    // The hero defends here, so the weapon is expected to keep its durability.
    GameModel.Attack(ally, hero);
    Assert.AreEqual(2, testCard.durability);
    GameModel.Attack(hero, ally);
    Assert.AreEqual(1, testCard.durability);
  }

  [Test]
  public void TestReduceDurabilityWhenAttack() {
    ShadowEraCard hero = new ShadowEraCard(2, Player.ONE);
    ShadowEraCard ally = new ShadowEraCard(21, Player.TWO);
    GameModel.SetHero(hero);
    GameModel.AddItem(testCard);
    GameModel.AddAlly(ally);
    Assert.AreEqual(2, testCard.durability);
    // One hero attack costs exactly one durability.
    GameModel.Attack(hero, ally);
    Assert.AreEqual(1, testCard.durability);
  }
}
