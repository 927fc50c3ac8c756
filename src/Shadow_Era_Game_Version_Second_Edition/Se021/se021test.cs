/*
 * Tests the side-0 distracting ally against side-1 allies. Two undistracted enemies are both
 * offered, in the order they were added. Using the ability on one sets its distract countdown to
 * 1.
 */
using SharpUnit;
using System.Collections.Generic;

public class se021_Test : TestCase
{
  private static int CARD_NUMBER = 21;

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
  public void TestValidTarget()
  {
    ShadowEraCard testEnemy = new ShadowEraCard(21, 1);
    GameModel.AddAlly(testEnemy);

    ShadowEraCard testEnemy2 = new ShadowEraCard(21, 1);
    GameModel.AddAlly(testEnemy2);

    // GetAbilityTargets itself checks only targetability and the distract countdown. These flags
    // just make the enemies look ready to act.
    testEnemy.isCanAttack = true;
    testEnemy.isExhausted = false;

    testEnemy2.isCanAttack = true;
    testEnemy2.isExhausted = false;

    List<ShadowEraCard> targets = testCard.GetAbilityTargets();
    Assert.AreEqual(2, targets.Count);
    Assert.True(targets[0] == testEnemy);
    Assert.True(targets[1] == testEnemy2);
  }
  
  [Test]
  public void TestDistractEnemy()
  {
    ShadowEraCard testEnemy = new ShadowEraCard(21, 1);
    GameModel.AddAlly(testEnemy);

    testCard.SetTarget(testEnemy);

    testCard.OnUseAbility();

    // Distract(1) leaves exactly one turn on the countdown.
    Assert.AreEqual(1, testEnemy.distractedCountdown);
  }
}
