/*
 * Tests the Fates card numbered 26. When cast it has 5 health and 3 attack. After shakuras's
 * ability targets it and the turn ends, it has 7 health and 5 attack. A later ability aimed at
 * sparkbrawlLancer leaves it unchanged. A second test checks that casting supernova removes both
 * allies from the board.
 */
using SharpUnit;

public class sf026_Test : TestCase 
{
    private ShadowEraCard testCard;

	public sf026_Test()
	{

	}

	public override void SetUp()
	{
		// A new GameModel for each test keeps earlier tests' state out.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(26, CardSet.Fates, 0);
		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{

	}

	[Test]
	public void TestAbility() {
		GameModel.Cast(testCard);

		Assert.AreEqual(5, testCard.curHealth);
		Assert.AreEqual(3, testCard.baseAttack);

		ShadowEraCard shakuras = new ShadowEraCard(1, CardSet.Prophecies, 0);
		GameModel.AddHand(shakuras);
		GameModel.Cast(shakuras);
		shakuras.SetTarget(testCard);
		shakuras.OnUseAbility();

		// EndTurn followed by two Update steps advances the game until shakuras is in the
		// graveyard.
		GameModel.EndTurn();
		GameModel.Update(2);
		GameModel.Update(2);
		Assert.True(GameModel.GraveyardContains(shakuras));

		Assert.AreEqual(7, testCard.curHealth);
		Assert.AreEqual(5, testCard.baseAttack);

		ShadowEraCard barrisRhan = new ShadowEraCard(1, CardSet.Prophecies, 1);
		ShadowEraCard sparkbrawlLancer = new ShadowEraCard(21, CardSet.Crystals, 1);
		GameModel.AddHand(barrisRhan);
		GameModel.AddAlly(sparkbrawlLancer);
		GameModel.Cast(barrisRhan);
		barrisRhan.SetTarget(sparkbrawlLancer);
		barrisRhan.OnUseAbility();

		// sparkbrawlLancer takes the effect instead, ending at 5 health and 4 attack.
		Assert.AreEqual(5, sparkbrawlLancer.curHealth);
		Assert.AreEqual(4, sparkbrawlLancer.baseAttack);

		// The test card keeps 7 health and 5 attack, so its earlier gain is not repeated.
		Assert.AreEqual(7, testCard.curHealth);
		Assert.AreEqual(5, testCard.baseAttack);
	}

	[Test]
	public void TestWithSupernova() {
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));
		ShadowEraCard shakuras = new ShadowEraCard(1, CardSet.Prophecies, 0);
		GameModel.AddHand(shakuras);
		GameModel.Cast(shakuras);
		GameModel.Cast(testCard);
		// Both shakuras and the test card are on the board before supernova is cast.
		Assert.AreEqual(2, GameModel.AlliesCount());
		ShadowEraCard supernova = new ShadowEraCard(78, 0);
		GameModel.AddHand(supernova);
		GameModel.Cast(supernova);
		GameModel.Update(5);
		GameModel.Update(5);
		Assert.AreEqual(0, GameModel.AlliesCount());
	}
}
