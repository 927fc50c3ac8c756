/*
 * Checks a combat kill and an ability kill by the carrier. Each should raise base attack by 1 and
 * draw one card into the hand.
 */
using SharpUnit;

public class KillRewardAttachmentTest : TestCase
{
   private ShadowEraCard testCard;

   public KillRewardAttachmentTest()
   {}

   public override void SetUp()
   {
      GameModel.model = new GameModel();
      testCard = new ShadowEraCard(114, CardSet.Prophecies, 0);
   }

   public override void TearDown()
   {}

   [Test]
   public void TestAbility()
   {
      ShadowEraCard target = new ShadowEraCard(29, 0);
      GameModel.AddAlly(target);
      target.maxHealth = 10;
      target.baseHealth = 10;
      target.curHealth = 10;
      int targetBaseAttack = target.baseAttack;

      ShadowEraCard attacker = new ShadowEraCard(26, 1);
      GameModel.AddAlly(attacker);
      ShadowEraCard allyKilled = new ShadowEraCard(26, 1);
      GameModel.AddAlly(allyKilled);

      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);
      testCard.SetTarget(target);
      testCard.OnCast();

      // One card is placed in the deck for the reward draw, so a hand count of 1 shows exactly one
      // draw.
      GameModel.AddDeck(new ShadowEraCard(21, 0));

      // The variable named attacker is the defender here. The carrier attacks it, and
      // GameModel.Update resolves the kill.
      GameModel.Attack(target, attacker);
      GameModel.Update(5f);
      Assert.AreEqual(targetBaseAttack + 1, target.baseAttack);
      Assert.AreEqual(1, GameModel.HandCount());
   }

   [Test]
   public void TestAbilityWithKrygon()
   {
      ShadowEraCard target = new ShadowEraCard(46, CardSet.Fates, 0);
      GameModel.AddAlly(target);

      ShadowEraCard attacker = new ShadowEraCard(25, 1);
      GameModel.AddAlly(attacker);
      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);
      testCard.SetTarget(target);
      testCard.OnCast();

      GameModel.AddDeck(new ShadowEraCard(21, 0));

      // Base attack is 2 before and 3 after. So the attachment's attack change is not counted in
      // baseAttack.
      Assert.AreEqual(2, target.baseAttack);
      // The carrier's own ability is fired with Cast and then OnUseAbility. The payout then
      // requires that hit to have the carrier as source.
      GameModel.Cast(target);
      target.SetTarget(attacker);
      target.OnUseAbility();

      GameModel.Update(5f);
      Assert.True(GameModel.GraveyardContains(attacker));
      Assert.AreEqual(3, target.baseAttack);
      Assert.AreEqual(1, GameModel.HandCount());
   }
}
