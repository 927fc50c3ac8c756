/*
 * Checks that calling OnCast for card 192 takes one shadow energy from side one's hero: energy set
 * to 10 is expected to become 9.
 */
using SharpUnit;
using UnityEngine;
public class se192_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 192;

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
  public void OurHeroLoseSE() {
    ShadowEraCard hero = new ShadowEraCard(2, Player.ONE);
    GameModel.SetHero(hero);
    GameModel.GetHero().SetShadowEnergy(10);
    Assert.AreEqual(10, GameModel.GetHero().shadowEnergy);
    // OnCast is called directly after AddItem, so only the energy change is tested, not casting
    // from the hand.
    GameModel.AddItem(testCard);
    testCard.OnCast();
    Assert.AreEqual(9, GameModel.GetHero().shadowEnergy);
  }
}
