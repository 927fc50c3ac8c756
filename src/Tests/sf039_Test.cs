/*
 * Tests the Fates card numbered 39 when it is cast with one card in each deck. Every case checks
 * that both decks empty into their own graveyards. Its stats stay at 1 attack and 3 health in
 * TestAbilityWithNoAllies and rise to 2 and 4 in TestAbilityWithAllies. The Brimstone case expects
 * 2 attack but only 1 health.
 */
using SharpUnit;

public class sf039_Test : TestCase 
{
    private ShadowEraCard testCard;

	public sf039_Test()
	{

	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(39, CardSet.Fates, 0);
		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{

	}

	[Test]
	public void TestAbilityWithNoAllies() {
		GameModel.AddDeck(new ShadowEraCard(100, 0));
		GameModel.AddDeck(new ShadowEraCard(100, 1));
		GameModel.Cast(testCard);
		// Each deck's single card moves to its own graveyard.
		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.AreEqual(0, GameModel.EnemyDeckCount());
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(3, testCard.curHealth);
	}

	[Test]
	public void TestAbilityWithAllies() {
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 1));
		GameModel.Cast(testCard);
		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.AreEqual(0, GameModel.EnemyDeckCount());
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
		// Attack 2 and health 4 show a single +1/+1 gain, even though a card was milled from each
		// deck.
		Assert.AreEqual(2, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);
	}

	[Test]
	public void TestAbilityWithBrimstone() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard shadowHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(shadowHero);

		GameModel.AddDeck(new ShadowEraCard(185, 0));
		GameModel.AddDeck(new ShadowEraCard(54, CardSet.Fates, 1));
		GameModel.Cast(testCard);
		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.AreEqual(0, GameModel.EnemyDeckCount());
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());

		// Attack still rises to 2 here, but health ends at 1.
		Assert.AreEqual(2, testCard.attack);
		Assert.AreEqual(1, testCard.curHealth);
	}
}
