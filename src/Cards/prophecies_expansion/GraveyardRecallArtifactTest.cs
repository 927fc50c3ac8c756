/*
 * Checks when the ability is allowed, and that using it moves the most recently added ally from
 * graveyard to deck.
 */
using SharpUnit;

public class GraveyardRecallArtifactTest : TestCase
{
   private ShadowEraCard testCard;

   public GraveyardRecallArtifactTest()
   {}

   public override void SetUp()
   {
      GameModel.model = new GameModel();
      testCard = new ShadowEraCard(117, CardSet.Prophecies, 0);
   }

   public override void TearDown()
   {}

   [Test]
   public void TestAbility()
   {
      GameModel.AddHand(testCard);
      GameModel.Cast(testCard);

      // resources for testing
      GameModel.AddResource(new ShadowEraCard(21, 0));
      // Seven resources are added and mana recalculated, so the ability cost does not decide the
      // later checks.
      GameModel.AddResource(new ShadowEraCard(21, 0));
      GameModel.AddResource(new ShadowEraCard(21, 0));
      GameModel.AddResource(new ShadowEraCard(21, 0));
      GameModel.AddResource(new ShadowEraCard(21, 0));
      GameModel.AddResource(new ShadowEraCard(21, 0));
      GameModel.AddResource(new ShadowEraCard(21, 0));
      GameModel.UpdateAvailableMana();

      // With the graveyard empty the ability is refused. The next check adds a non-ally card and
      // expects the same answer.
      Assert.False(testCard.CanUseAbility());

      // add non ally to graveyard
      ShadowEraCard graveyardCard = new ShadowEraCard(71, 0);
      GameModel.AddGraveyard(graveyardCard);
      Assert.False(testCard.CanUseAbility());

      // add allies to graveyard
      ShadowEraCard graveyardCard2 = new ShadowEraCard(21, 0);
      GameModel.AddGraveyard(graveyardCard2);
      ShadowEraCard graveyardCard3 = new ShadowEraCard(22, 0);
      GameModel.AddGraveyard(graveyardCard3);

      Assert.True(testCard.CanUseAbility());
      // Calling Cast on the artifact already in play fires the ability. Afterwards the graveyard
      // keeps the non-ally and graveyardCard2. graveyardCard3, added last, is the only card in the
      // deck.
      GameModel.Cast(testCard);

      Assert.AreEqual(2, GameModel.GraveyardCount());
      Assert.AreEqual(1, GameModel.DeckCount());
      Assert.True(GameModel.DeckContains(graveyardCard3));
   }
}
