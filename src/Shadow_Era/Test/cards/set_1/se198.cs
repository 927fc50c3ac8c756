/*
 * Tests card 198's effect on card 21 allies hit in combat with its wielder. Each hit lowers the
 * ally's attack by 1, never below 0, and leaves the ally disabled for a number of EndTurn calls.
 * The test without the weapon is the control. Another test checks that the effect also fires when
 * the ally attacks and the hero only defends.
 */
using SharpUnit;
using UnityEngine;
public class se198_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 198;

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
  public void TestTargetAllyReduceAttack() {
    ShadowEraCard hero = new ShadowEraCard(1, Player.ONE);
    ShadowEraCard ally = new ShadowEraCard(21, Player.TWO);
    GameModel.SetHero(hero);
    GameModel.AddItem(testCard);
    GameModel.AddAlly(ally);
    Assert.AreEqual(3, ally.attack);
    GameModel.Attack(hero, ally);
    Assert.AreEqual(2, ally.attack);
  }

  [Test]
  public void TestTargetAllyNotReduceAttack() {
    ShadowEraCard hero = new ShadowEraCard(1, Player.ONE);
    ShadowEraCard ally = new ShadowEraCard(21, Player.TWO);
    GameModel.SetHero(hero);
    // No AddItem in this test, so the ally's attack is expected to stay at 3.
    GameModel.AddAlly(ally);
    Assert.AreEqual(3, ally.attack);
    GameModel.Attack(hero, ally);
    Assert.AreEqual(3, ally.attack);
  }

  [Test]
  public void TestAttackAlot() {
    ShadowEraCard hero = new ShadowEraCard(1, Player.ONE);
    ShadowEraCard ally = new ShadowEraCard(21, Player.TWO);
    GameModel.SetHero(hero);
    GameModel.AddAlly(ally);
    GameModel.AddItem(testCard);
    // Durability 10 and health 20 keep both the weapon and the ally in play through four attacks.
    testCard.durability = 10;
    ally.curHealth = 20;
    Assert.AreEqual(3, ally.attack);
    GameModel.Attack(hero, ally);
    Assert.AreEqual(2, ally.attack);
    GameModel.Attack(hero, ally);
    Assert.AreEqual(1, ally.attack);
    GameModel.Attack(hero, ally);
    Assert.AreEqual(0, ally.attack);
    // Attack goes from 3 to 2 to 1 to 0, and the fourth hit leaves it at 0.
    GameModel.Attack(hero, ally);
    Assert.AreEqual(0, ally.attack);
  }

  [Test]
  public void TestDisabled() {
    ShadowEraCard hero = new ShadowEraCard(1, Player.ONE);
    ShadowEraCard ally = new ShadowEraCard(21, Player.TWO);
    GameModel.SetHero(hero);
    GameModel.AddItem(testCard);
    GameModel.AddAlly(ally);
    // The ally starts not exhausted, so IsDisabled reflects only the weapon's effect.
    ally.isExhausted = false;
    Assert.AreEqual(3, ally.attack);
    GameModel.Attack(hero, ally);
    Assert.AreEqual(2, ally.attack);
    Assert.True(ally.IsDisabled());
    // After the hit, the ally is expected to be disabled after one turn end and clear after three.
    GameModel.EndTurn();
    Assert.True(ally.IsDisabled());
    GameModel.EndTurn();
    GameModel.EndTurn();
    Assert.False(ally.IsDisabled());
  }

  [Test]
  public void TestDisabledWhenDefending() {
    ShadowEraCard hero = new ShadowEraCard(1, Player.ONE);
    ShadowEraCard ally = new ShadowEraCard(21, Player.TWO);
    GameModel.SetHero(hero);
    GameModel.AddItem(testCard);
    GameModel.AddAlly(ally);
    ally.isExhausted = false;
    Assert.AreEqual(3, ally.attack);
    // The turn passes to side two first so its ally can attack. Here the ally is still disabled
    // after two turn ends and clear after four.
    GameModel.EndTurn();
    GameModel.Attack(ally, hero);
    Assert.AreEqual(2, ally.attack);
    Assert.True(ally.IsDisabled());
    GameModel.EndTurn();
    GameModel.EndTurn();
    Assert.True(ally.IsDisabled());
    GameModel.EndTurn();
    GameModel.EndTurn();
    Assert.False(ally.IsDisabled());
  }
}
