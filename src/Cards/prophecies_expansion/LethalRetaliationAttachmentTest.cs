/*
 * Checks that the attack bonus grows with each attachment, and that killing the carrier costs the
 * killer 1 health.
 */
using SharpUnit;

public class LethalRetaliationAttachmentTest : TestCase
{
   private ShadowEraCard testCard;

   public LethalRetaliationAttachmentTest()
   {}

   public override void SetUp()
   {
      GameModel.model = new GameModel();
      testCard = new ShadowEraCard(118, CardSet.Prophecies, 0);
   }

   public override void TearDown()
   {}

   [Test]
   public void SampleTest()
   {
      ShadowEraCard target = new ShadowEraCard(29, 0);
      GameModel.AddAlly(target);
      int targetAtk = target.attack;

      ShadowEraCard opponent = new ShadowEraCard(26, 1);
      GameModel.AddAlly(opponent);

      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);
      testCard.SetTarget(target);
      testCard.OnCast();

      target.Update(5f);
      Assert.AreEqual(targetAtk + 1, target.attack);

      // A second attachment on the carrier raises the expected attack from base +1 to base +2.
      ShadowEraCard reliquaryOnAlly = new ShadowEraCard(66, 0);
      GameModel.AddHand(reliquaryOnAlly);
      GameModel.Cast(reliquaryOnAlly);
      reliquaryOnAlly.SetTarget(target);
      reliquaryOnAlly.OnCast();

      target.Update(5f);
      Assert.AreEqual(targetAtk + 2, target.attack);

      // After EndTurn the carrier takes 99 from opponent, and that hit is recorded as lethal. So
      // opponent should end 1 below its max health.
      GameModel.EndTurn();
      target.Damage(99, delay: 0f, source: opponent);
      GameModel.Update(10f);

      Assert.AreEqual(opponent.maxHealth - 1, opponent.curHealth);
   }
}
