/*
 * Checks the artifact's two effects: damage reduction on friendly allies by cast cost, and its
 * ability destroying an enemy item.
 */
using SharpUnit;

public class DamageShieldArtifactTest : TestCase
{
   private ShadowEraCard testCard;

   public DamageShieldArtifactTest()
   {}

   public override void SetUp()
   {
      GameModel.model = new GameModel();
      testCard = new ShadowEraCard(116, CardSet.Prophecies, 0);
   }

   public override void TearDown()
   {}

   [Test]
   public void SampleTest()
   {
      ShadowEraCard hero = new ShadowEraCard(1, 0);
      GameModel.SetHero(hero);

      ShadowEraCard smallBug = new ShadowEraCard(34, 0);
      GameModel.AddAlly(smallBug);

      ShadowEraCard bigBug = new ShadowEraCard(31, 0);
      GameModel.AddAlly(bigBug);

      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);

      // Both allies take 2 damage. The first is expected to lose only 1 and the second the full 2.
      // So the first must pass the cost check and the second fail it.
      smallBug.Damage(2);
      bigBug.Damage(2);
      Assert.AreEqual(smallBug.maxHealth - 1, smallBug.curHealth);
      Assert.AreEqual(bigBug.maxHealth - 2, bigBug.curHealth);
   }

   [Test]
   public void TestAbility()
   {
      ShadowEraCard opponentsItem = new ShadowEraCard(107, 1);
      GameModel.AddItem(opponentsItem);

      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);
      GameModel.Cast(testCard);
      testCard.SetTarget(opponentsItem);
      // The test sets the target and calls OnUseAbility directly. GameModel.Update then lets the
      // 99 damage finish before the graveyard check.
      testCard.OnUseAbility();

      GameModel.Update(10f);
      Assert.True(GameModel.GraveyardContains(opponentsItem));
   }
}
