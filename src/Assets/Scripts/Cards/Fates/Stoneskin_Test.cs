/*
 * Checks that Stoneskin on an ally stops an opponent's targeted cast. After Stoneskin goes onto
 * the ally, card 126 is cast at that ally on the next turn. The test expects that card in the
 * graveyard, the hero at full health and the ally still in play.
 */
using UnityEngine;
using SharpUnit;

public class Stoneskin_Test : TestCase {
	ShadowEraCard testCard;
    public Stoneskin_Test() {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(72, CardSet.Fates);
		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{

	}

	[Test]
	public void TestWithMindControl()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero (hero);
		GameModel.AddDeck (new ShadowEraCard (21, 1));
		ShadowEraCard ash = new ShadowEraCard (21, 0);
		GameModel.AddAlly (ash);

		GameModel.Cast (testCard);
		GameModel.SetTarget (ash, false);

		// Confirms the first cast went through and attachedTo was set, which the later cancel
		// check relies on.
		Assert.True (testCard.attachedTo == ash);

		ShadowEraCard beam = new ShadowEraCard (126, 1);
		GameModel.AddHand (beam);

		// EndTurn comes before the second cast so it is made on the following turn rather than by
		// the side that owns Stoneskin.
		GameModel.EndTurn ();
		GameModel.Cast (beam);
		GameModel.SetTarget (ash, false);

		Assert.True (GameModel.GraveyardContains (beam));
		Assert.AreEqual (hero.maxHealth, hero.curHealth);
		Assert.True (GameModel.AlliesContains (ash));
	}
}
