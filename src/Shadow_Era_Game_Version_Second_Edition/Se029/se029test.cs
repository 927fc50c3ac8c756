/*
 * Tests that the stealth ally cannot be chosen as an attack target. With side 1 acting, the side-0
 * stealth ally is never listed. A single target appears only once heroes are set.
 */
using SharpUnit;

public class se029_Test : TestCase
{
  private static int CARD_NUMBER = 29;

  private ShadowEraCard testCard;

  public override void SetUp()
  {
    GameModel.model = new GameModel();

    testCard = new ShadowEraCard(CARD_NUMBER, 0);
  }

  public override void TearDown()
  {
  }
  
  [Test]
  public void TestCantBeAttacked()
  {
    Assert.AreEqual(0, GameModel.GetAttackTargets(null, false).Count);

    ShadowEraCard testEnemy = new ShadowEraCard(29, 1);
    GameModel.AddAlly(testCard);
    GameModel.AddAlly(testEnemy);
    GameModel.SetCurSide(1);
    // Both sides now have allies, but the side-0 ally hides by stealth, so side 1 sees none.
    Assert.AreEqual(0, GameModel.GetAttackTargets(null, false).Count);

    ShadowEraCard testHero = new ShadowEraCard(1, 0);
    GameModel.SetHero(testHero);
    ShadowEraCard testEnemyHero = new ShadowEraCard(1, 1);
    GameModel.SetHero(testEnemyHero);

    // Setting heroes adds exactly one target while the stealth ally stays excluded.
    Assert.AreEqual(1, GameModel.GetAttackTargets(null, false).Count);
  }
}
