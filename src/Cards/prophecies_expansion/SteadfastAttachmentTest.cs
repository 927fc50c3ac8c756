/*
 * Checks that the health bonus and steadfast appear on cast and vanish when the attachment is
 * destroyed. Also checks that killing another friendly ally leaves them intact.
 */
using SharpUnit;
using System.Collections.Generic;

public class SteadfastAttachmentTest : TestCase
{
   private ShadowEraCard testCard;

   public SteadfastAttachmentTest()
   {}

   public override void SetUp()
   {
      GameModel.model = new GameModel();
      testCard = new ShadowEraCard(123, CardSet.Prophecies, 0);
   }

   public override void TearDown()
   {}

   [Test]
   public void TestAbility()
   {
      GameModel.AddHand(testCard);
      ShadowEraCard target = new ShadowEraCard(21, 0);
      GameModel.AddAlly(target);
      int targetHealth = target.curHealth;

      ShadowEraCard usrek = new ShadowEraCard(132, 0);
      GameModel.AddHand(usrek);

      // usrek's target list is read before and after the cast. Steadfast is expected to shrink it
      // from one target to none.
      List<ShadowEraCard> targets = usrek.GetTargets();
      Assert.AreEqual(1, targets.Count);

      GameModel.Cast(testCard);
      testCard.SetTarget(target);
      testCard.OnCast();

      // UpdateHealth is called so the +1 from GetHealthValueChange is applied before curHealth is
      // read.
      target.UpdateHealth();
      target.Update(2f);

      Assert.AreEqual(targetHealth + 1, target.curHealth);
      Assert.True(GameModel.CheckHasSteadfast(target));

      targets = usrek.GetTargets();
      Assert.AreEqual(0, targets.Count);

      // Destroying the attachment with 99 damage should remove both the +1 health and steadfast.
      testCard.Damage(99);
      target.Update(2f);
      Assert.AreEqual(targetHealth, target.curHealth);
      Assert.False(GameModel.CheckHasSteadfast(target));
   }

   [Test]
   public void TestOtherAllyIsKilled()
   {
      GameModel.AddHand(testCard);
      ShadowEraCard target = new ShadowEraCard(21, 0);
      GameModel.AddAlly(target);
      int targetHealth = target.curHealth;

      GameModel.Cast(testCard);
      testCard.SetTarget(target);
      testCard.OnCast();

      target.UpdateHealth();
      Assert.True(target.attachedCards.Contains(testCard));
      Assert.AreEqual(targetHealth + 1, target.curHealth);
      Assert.True(GameModel.CheckHasSteadfast(target));

      // A second friendly ally dies. The carrier must keep its attachment, its +1 health and
      // steadfast.
      ShadowEraCard otherTarget = new ShadowEraCard(21, 0);
      GameModel.AddAlly(otherTarget);
      otherTarget.Damage(99);
      otherTarget.Update(2f);
      target.UpdateHealth();

      Assert.AreEqual(targetHealth + 1, target.curHealth);
      Assert.True(GameModel.CheckHasSteadfast(target));
      Assert.True(target.attachedCards.Contains(testCard));
   }
}
