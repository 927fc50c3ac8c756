/*
 * Checks the damage side one's hero (card 4) deals while holding card 196, against an ally with 4
 * health.
 */
using SharpUnit;
using UnityEngine;
public class se196_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 196;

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
  public void TestDefendOneAlly() {
    ShadowEraCard hero = new ShadowEraCard(4, Player.ONE);
    ShadowEraCard ally = new ShadowEraCard(21, Player.TWO);
    GameModel.SetHero(hero);
    GameModel.AddItem(testCard);
    GameModel.AddAlly(ally);
    Assert.AreEqual(4, ally.curHealth);
    // When the ally attacks, the hero's return damage takes it from 4 to 2 health. When the hero
    // attacks, the ally only drops from 2 to 1.
    GameModel.Attack(ally, hero);
    Assert.AreEqual(2, ally.curHealth);
    GameModel.Attack(hero, ally);
    Assert.AreEqual(1, ally.curHealth);
  }




}
