/*
 * Checks card 199: when side one's hero kills an enemy ally, side one's card 49 gains 1 attack and
 * side one's card 21 gains nothing. The bonus is gone after EndTurn.
 */
using SharpUnit;
using UnityEngine;
public class se199_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 199;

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
  public void TestIncreaseAttack() {
    ShadowEraCard hero = new ShadowEraCard(1, Player.ONE);
    GameModel.SetHero(hero);
    GameModel.AddItem(testCard);
    ShadowEraCard ally1 = new ShadowEraCard(21, Player.TWO);
    // With health set to 1, the hero's hit is lethal.
    ally1.curHealth = 1;
    GameModel.AddAlly(ally1);
    ShadowEraCard ally2 = new ShadowEraCard(21, Player.ONE);
    GameModel.AddAlly(ally2);
    ShadowEraCard ally3 = new ShadowEraCard(49, Player.ONE);
    GameModel.AddAlly(ally3);
    GameModel.Attack(hero, ally1);
    Assert.AreEqual(ally3.baseAttack+1, ally3.attack);
    Assert.AreEqual(ally2.baseAttack, ally2.attack);
    GameModel.EndTurn();
    // After the turn ends, card 49's attack is back to its base attack.
    Assert.AreEqual(ally3.baseAttack, ally3.attack);
  }

}
