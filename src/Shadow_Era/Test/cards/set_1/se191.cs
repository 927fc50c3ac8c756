/*
 * Checks that card 191 among side one's items stops that side's hero from attacking, while card
 * 182 does not. The hero is prepared beforehand so that it is able to attack.
 */
using SharpUnit;
using UnityEngine;
public class se191_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 191;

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
  public void TestHeroCanNotAttack() {
    ShadowEraCard hero1 = new ShadowEraCard(2, Player.ONE);
    ShadowEraCard hero2 = new ShadowEraCard(6, Player.TWO);
    ShadowEraCard item = new ShadowEraCard(182, Player.ONE);
    GameModel.SetHero(hero1);
    GameModel.SetHero(hero2);
    // Clears exhaustion, freeze and distraction so that CanAttack depends only on the equipped
    // item.
    hero1.isExhausted = false;
    hero1.isCanAttack = true;
    hero1.frozenCountdown = 0;
    hero1.distractedCountdown = 0;
    GameModel.AddItem(item);
    Assert.True(GameModel.GetHero().CanAttack());
    GameModel.AddItem(testCard);
    Assert.False(GameModel.GetHero().CanAttack());
    // The assertion expects card 182, added after card 191, to restore the hero's ability to
    // attack.
    GameModel.AddItem(item);
    Assert.True(GameModel.GetHero().CanAttack());
  }
}
