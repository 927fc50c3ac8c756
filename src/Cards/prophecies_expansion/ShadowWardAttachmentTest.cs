/*
 * Checks that targeting the carrier drains 2 shadow energy from the targeting side's hero. Also
 * checks that ally ability damage still reaches the carrier.
 */
using SharpUnit;

public class ShadowWardAttachmentTest : TestCase
{
   private ShadowEraCard testCard;

   public ShadowWardAttachmentTest()
   {}

   public override void SetUp()
   {
      GameModel.model = new GameModel();
      testCard = new ShadowEraCard(119, CardSet.Prophecies, 0);
   }

   public override void TearDown()
   {}

   [Test]
   public void SampleTest()
   {
      ShadowEraCard hero = new ShadowEraCard(1, 0);
      GameModel.SetHero(hero);
      ShadowEraCard heroEnemy = new ShadowEraCard(5, 1);
      GameModel.SetHero(heroEnemy);
      // The enemy hero starts with 10 shadow energy.
      heroEnemy.shadowEnergy = 10;

      ShadowEraCard target = new ShadowEraCard(26, 0);
      GameModel.AddAlly(target);

      ShadowEraCard targetEnemy = new ShadowEraCard(26, 1);
      GameModel.AddAlly(targetEnemy);
      targetEnemy.curHealth = 10;

      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);
      testCard.SetTarget(target);
      testCard.OnCast();

      targetEnemy.Update(5f);
      GameModel.EndTurn();
      // The enemy hero's ability is used after EndTurn, and the carrier's health is expected to
      // stay at max.
      GameModel.Cast(heroEnemy);
      Assert.AreEqual(target.maxHealth, target.curHealth);

      // Energy is reset to 10 and the action state activated before the enemy card targets the
      // carrier. So the expected 8 shows a single drain of 2.
      heroEnemy.shadowEnergy = 10;
      GameModel.GameStateActivate(GameState.GameStateType.action);
      ShadowEraCard smallBug = new ShadowEraCard(71, 1);
      GameModel.AddHand(smallBug);
      GameModel.Cast(smallBug);
      smallBug.SetTarget(target);
      smallBug.OnCast();
      Assert.AreEqual(8, heroEnemy.shadowEnergy);
   }

   [Test]
   public void TestWithNormalAbility()
   {
      ShadowEraCard hero = new ShadowEraCard(1, 0);
      GameModel.SetHero(hero);
      ShadowEraCard heroEnemy = new ShadowEraCard(5, 1);
      GameModel.SetHero(heroEnemy);

      ShadowEraCard target = new ShadowEraCard(21, 0);
      GameModel.AddAlly(target);

      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);
      testCard.SetTarget(target);
      testCard.OnCast();

      ShadowEraCard enemySmallBug = new ShadowEraCard(45, 1);
      GameModel.AddHand(enemySmallBug);
      GameModel.Cast(enemySmallBug);

      // The carrier is un-exhausted and the enemy ally's ability is used on it. The full 4 damage
      // is expected to land. By the ward's code, that means usedShadowEnergy is clear or the
      // damage counts as combat.
      target.SetExhausted(false);
      GameModel.Cast(enemySmallBug);
      enemySmallBug.SetTarget(target);
      enemySmallBug.OnUseAbility();
      Assert.AreEqual(target.maxHealth - 4, target.curHealth);
   }
}
