/*
 * Tests card 193's draw ability on side one. Nine cards go into the deck and five are drawn. Two
 * uses of the ability then grow the hand to 6 and 7, after which the ability is expected to be
 * refused.
 */
using SharpUnit;
using UnityEngine;
public class se193_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 193;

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
  public void TestUseAbility() {
    ShadowEraCard hero1 = new ShadowEraCard(1, Player.ONE);
    GameModel.SetHero(hero1);
    ShadowEraCard hero2 = new ShadowEraCard(1, Player.TWO);
    GameModel.SetHero(hero2);

    GameModel.AddDeck(new ShadowEraCard(76, Player.ONE));
    GameModel.AddDeck(new ShadowEraCard(76, Player.ONE));
    GameModel.AddDeck(new ShadowEraCard(76, Player.ONE));
    GameModel.AddDeck(new ShadowEraCard(76, Player.ONE));
    GameModel.AddDeck(new ShadowEraCard(76, Player.ONE));
    GameModel.AddDeck(new ShadowEraCard(76, Player.ONE));
    GameModel.AddDeck(new ShadowEraCard(76, Player.ONE));
    GameModel.AddDeck(new ShadowEraCard(76, Player.ONE));
    GameModel.AddDeck(new ShadowEraCard(76, Player.ONE));
    GameModel.Draw(GameModel.CurSide());
    GameModel.Draw(GameModel.CurSide());
    GameModel.Draw(GameModel.CurSide());
    GameModel.Draw(GameModel.CurSide());
    GameModel.Draw(GameModel.CurSide());

    GameModel.AddItem(testCard);
    // With 15 shadow energy, energy is not what limits the ability in this test.
    hero1.shadowEnergy = 15;
    Assert.True(testCard.CanUseAbility());

    testCard.OnUseAbility();
    Assert.AreEqual(6, GameModel.HandCount());
    // Resets the ability's exhausted flag so the ability can be used a second time.
    testCard.SetAbilityExhausted(false);

    Assert.True(testCard.CanUseAbility());
    testCard.OnUseAbility();
    Assert.AreEqual(7, GameModel.HandCount());

    // The refusal is expected at 7 cards in hand while 2 cards still remain in the deck.
    Assert.False(testCard.CanUseAbility());
  }
}
