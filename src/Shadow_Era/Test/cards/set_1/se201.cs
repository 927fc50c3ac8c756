/*
 * Records each hero's shadow energy over two rounds of EndTurn, before and after card 201 joins
 * side one's allies. Each hero is expected to have 1 energy at every check.
 */
using SharpUnit;
using UnityEngine;
public class se201_Test : TestCase {

  private ShadowEraCard testCard;

  public override void SetUp() {
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(201, Player.ONE);
  }

  override public void TearDown() {
  }

  [Test]
  public void TestAbility() {
    ShadowEraCard hero1 = new ShadowEraCard(1, Player.ONE);
    GameModel.SetHero(hero1);
    ShadowEraCard hero2 = new ShadowEraCard(1, Player.TWO);
    GameModel.SetHero(hero2);
    GameModel.EndTurn();
    Assert.AreEqual(1, hero2.shadowEnergy);
    GameModel.EndTurn();
    Assert.AreEqual(1, hero1.shadowEnergy);
    // The energy values checked before this point are the baseline for the round that follows.
    GameModel.AddAlly(testCard);
    GameModel.EndTurn();
    Assert.AreEqual(1, hero2.shadowEnergy);
    GameModel.EndTurn();
    Assert.AreEqual(1, hero1.shadowEnergy);
  }
}
