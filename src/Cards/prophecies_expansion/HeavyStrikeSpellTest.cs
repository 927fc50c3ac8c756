/*
 * Gives an enemy ally 10 health and an attachment, and checks that it is the only target. The cast
 * should then strip the attachment and leave 7 health.
 */
using SharpUnit;

public class HeavyStrikeSpellTest : TestCase
{
   private ShadowEraCard testCard;

   public HeavyStrikeSpellTest()
   {}

   public override void SetUp()
   {
      GameModel.model = new GameModel();
      testCard = new ShadowEraCard(120, CardSet.Prophecies, 0);
   }

   public override void TearDown()
   {}

   [Test]
   public void TestAbility()
   {
      ShadowEraCard target = new ShadowEraCard(29, 1);
      GameModel.AddAlly(target);
      target.curHealth = 10;
      target.maxHealth = 10;
      target.baseHealth = 10;

      ShadowEraCard fleshInfusion = new ShadowEraCard(118, CardSet.Prophecies, 1);
      target.AttachCard(fleshInfusion);

      // A second enemy ally is added, yet the test expects exactly one target, so this ally must
      // be excluded.
      ShadowEraCard attacker = new ShadowEraCard(26, 1);
      GameModel.AddAlly(attacker);

      Assert.AreEqual(1, testCard.GetTargets().Count);
      Assert.True(testCard.GetTargets().Contains(target));

      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);
      testCard.SetTarget(target);
      testCard.OnCast();

      target.Update(2f);

      Assert.AreEqual(0, target.attachedCards.Count);
      Assert.AreEqual(7, target.curHealth);
   }
}
