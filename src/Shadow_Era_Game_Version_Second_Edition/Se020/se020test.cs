/*
 * Tests the side-0 Zaladar card against side-1 targets. An enemy hero plus two enemy allies gives
 * three targets, and a damaged ally becomes the AI's pick. With two chosen allies, each loses 3 of
 * its 4 health.
 */
using SharpUnit;
using System.Collections.Generic;

public class se020_Test : TestCase
{
  private static int CARD_NUMBER = 20;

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
  public void TestSetup()
  {
    Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
  }

  [Test]
  public void TestValidTargets()
  {
    ShadowEraCard customhero = new ShadowEraCard(20, 1);
    GameModel.SetHero(customhero);

    ShadowEraCard ally1 = new ShadowEraCard(21, 1);
    GameModel.AddAlly(ally1);
    ShadowEraCard ally2 = new ShadowEraCard(21, 1);
    GameModel.AddAlly(ally2);

    List<ShadowEraCard> targets = testCard.GetAbilityTargets();
    Assert.AreEqual(3, targets.Count);

    ally2.Damage(2);
    // ally2 is at 2 of 4 health, low enough for a 3-damage hit to finish it.
    Assert.True(testCard.AI_PickBestTarget() == ally2);
  }

  [Test]
  public void TestTargetIsDamged()
  {
    // StartTargeting clears targets, so the count starts at 0.
    testCard.StartTargeting();
    Assert.AreEqual(0, testCard.NumberOfTargets());

    ShadowEraCard ally1 = new ShadowEraCard(21, 1);
    GameModel.AddAlly(ally1);
    ShadowEraCard ally2 = new ShadowEraCard(21, 1);
    GameModel.AddAlly(ally2);

    testCard.SetTarget(ally1);
    testCard.SetTarget(ally2);

    testCard.OnUseAbility();

    ally1.Update(4);
    ally2.Update(4);

    // 4 - 3 = 1 for each chosen ally.
    Assert.AreEqual(1, ally1.curHealth);
    Assert.AreEqual(1, ally2.curHealth);
  }
}
