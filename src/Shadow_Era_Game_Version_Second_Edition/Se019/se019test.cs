/*
 * Tests card 19 as the side-0 hero with 10 shadow energy, whose ability works on friendly allies.
 * Using it on an ally adds 3 to current and maximum health and 1 to attack. SetUp replaces
 * GameModel.model each time, so allies added in one test are gone in the next.
 */
using SharpUnit;
using System.Collections.Generic;

public class se019_Test : TestCase
{
  private static int CARD_NUMBER = 19;

  private ShadowEraCard testCard;

  public override void SetUp()
  {
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(CARD_NUMBER, 0);
    testCard.shadowEnergy = 10;
    GameModel.SetHero(testCard);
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
  public void TestValidTargetFriendlyAllies()
  {
    ShadowEraCard ally1 = new ShadowEraCard(21, 0);
    GameModel.AddAlly(ally1);
    ShadowEraCard ally2 = new ShadowEraCard(21, 0);
    GameModel.AddAlly(ally2);

    List<ShadowEraCard> targets = testCard.GetAbilityTargets();
    Assert.AreEqual(2, targets.Count);
    Assert.True(targets[0] == ally1);
    Assert.True(targets[1] == ally2);
  }

  [Test]
  public void TestOnUseAbility()
  {
    // No allies exist yet and the ability has not been marked unexhausted.
    Assert.False(testCard.CanUseAbility());

    testCard.SetAbilityExhausted(false);

    ShadowEraCard ally1 = new ShadowEraCard(21, 0);
    GameModel.AddAlly(ally1);
    ShadowEraCard ally2 = new ShadowEraCard(21, 0);
    GameModel.AddAlly(ally2);

    // Card 21 starts at 3 attack and 4 health, so this leaves 2 health. The ability then gives 5
    // of 7 health and 4 attack.
    ally1.Damage(2);

    Assert.True(testCard.CanUseAbility());

    testCard.SetTarget(ally1);
    testCard.OnUseAbility();
    ally1.Update(3);

    Assert.AreEqual(5, ally1.curHealth);
    Assert.AreEqual(7, ally1.maxHealth);
    Assert.AreEqual(4, ally1.attack);
  }

  [Test]
  public void Test_AI_PickBestTarget()
  {
    ShadowEraCard ally1 = new ShadowEraCard(21, 0);
    GameModel.AddAlly(ally1);
    ShadowEraCard ally2 = new ShadowEraCard(21, 0);
    GameModel.AddAlly(ally2);

    // ally1 drops to 1 health and ally2 to 2, so the lowest-health pick is ally1.
    ally1.Damage(3);
    ally2.Damage(2);

    // Player will choose the lowest health card.
    testCard.SetTarget(testCard.AI_PickBestTarget());
    testCard.OnUseAbility();
    ally1.Update(3);

    // 1 + 3 = 4 health, and attack goes from 3 to 4. ally2 was not targeted and keeps 2 health and
    // 3 attack.
    Assert.AreEqual(4, ally1.curHealth);
    Assert.AreEqual(4, ally1.attack);

    Assert.AreEqual(2, ally2.curHealth);
    Assert.AreEqual(3, ally2.attack);
  }
}
