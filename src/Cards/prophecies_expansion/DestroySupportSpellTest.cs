/*
 * Puts two items in play and expects only supportItem to be offered as a target. Casting on it
 * should send it to the graveyard.
 */
using SharpUnit;
using System.Collections.Generic;

public class DestroySupportSpellTest : TestCase
{
   private ShadowEraCard testCard;

   public DestroySupportSpellTest()
   {}

   public override void SetUp()
   {
      GameModel.model = new GameModel();
      testCard = new ShadowEraCard(122, CardSet.Prophecies, 0);
   }

   public override void TearDown()
   {}

   [Test]
   public void TestAbility()
   {
      GameModel.AddHand(testCard);

      ShadowEraCard supportItem = new ShadowEraCard(141, 0);
      GameModel.AddItem(supportItem);
      ShadowEraCard nonSupportItem = new ShadowEraCard(146, 0);
      GameModel.AddItem(nonSupportItem);

      List<ShadowEraCard> targets = testCard.GetTargets();
      Assert.AreEqual(1, targets.Count);
      Assert.True(targets.Contains(supportItem));
      Assert.False(targets.Contains(nonSupportItem));

      GameModel.Cast(testCard);
      testCard.SetTarget(supportItem);
      testCard.OnCast();

      // Advancing the item's update by 2 lets the 99 damage resolve before the graveyard check.
      supportItem.Update(2f);
      Assert.True(GameModel.GraveyardContains(supportItem));
   }
}
