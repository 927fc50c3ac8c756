/*
 * Adds the spell to hand and casts it with no targets chosen. It passes unless an exception is
 * thrown.
 */
using SharpUnit;

public class ReturnToDeckSpellTest : TestCase
{
   private ShadowEraCard testCard;

   public ReturnToDeckSpellTest()
   {}

   public override void SetUp()
   {
      GameModel.model = new GameModel();
      testCard = new ShadowEraCard(121, CardSet.Prophecies, 0);
   }

   public override void TearDown()
   {}

   [Test]
   public void TestAbility()
   {
      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);
   }
}
