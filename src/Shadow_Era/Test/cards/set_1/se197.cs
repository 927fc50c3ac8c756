/*
 * Checks that hero two loses exactly card 197's attack in both directions of combat, even with
 * card 169 added to side two's items.
 */
using SharpUnit;
using UnityEngine;
public class se197_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 197;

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
  public void TestReduceDamage() {
    ShadowEraCard hero1 = new ShadowEraCard(1, Player.ONE);
    GameModel.SetHero(hero1);
    ShadowEraCard hero2 = new ShadowEraCard(1, Player.TWO);
    GameModel.SetHero(hero2);
    GameModel.AddItem(testCard);
    ShadowEraCard ally = new ShadowEraCard(169, Player.TWO);
    GameModel.AddItem(ally);
    GameModel.Attack(hero1, hero2);
    Assert.AreEqual(hero2.maxHealth - testCard.attack, hero2.curHealth);
    // Health is reset so the second check measures only the damage hero two takes when it attacks
    // hero one.
    hero2.curHealth = hero2.maxHealth;
    GameModel.Attack(hero2, hero1);
    Assert.AreEqual(hero2.maxHealth - testCard.attack, hero2.curHealth);

  }
}
