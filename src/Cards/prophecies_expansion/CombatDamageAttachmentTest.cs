/*
 * Casts the attachment on a friendly ally and checks combat totals. An enemy ally and then the
 * enemy hero should each lose the attacker's attack plus 2.
 */
using SharpUnit;

public class CombatDamageAttachmentTest : TestCase
{
   private ShadowEraCard testCard;

   public CombatDamageAttachmentTest()
   {}

   public override void SetUp()
   {
      GameModel.model = new GameModel();
      testCard = new ShadowEraCard(115, CardSet.Prophecies, 0);
   }

   public override void TearDown()
   {}

   [Test]
   public void SampleTest()
   {
      ShadowEraCard hero = new ShadowEraCard(1, 0);
      GameModel.SetHero(hero);
      ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
      GameModel.SetHero(enemyHero);

      ShadowEraCard attacker = new ShadowEraCard(29, 0);
      GameModel.AddAlly(attacker);

      ShadowEraCard target = new ShadowEraCard(26, 1);
      GameModel.AddAlly(target);
      // Health is raised to 10 so the defender survives the first attack. With an attack of 3, for
      // example, the assertion expects 10 - 3 - 2 = 5.
      target.curHealth = 10;
      target.maxHealth = 10;
      target.baseHealth = 10;

      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);
      testCard.SetTarget(attacker);
      testCard.OnCast();

      GameModel.Attack(attacker, target);
      // The attack resolves through Update, and health is read only afterwards.
      attacker.Update(5f);
      Assert.AreEqual(target.maxHealth - attacker.attack - 2, target.curHealth);

      GameModel.Attack(attacker, enemyHero);
      attacker.Update(5f);
      Assert.AreEqual(enemyHero.maxHealth - attacker.attack - 2, enemyHero.curHealth);
   }
}
