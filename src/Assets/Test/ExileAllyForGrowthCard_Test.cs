/*
 * Checks that the ability exiles a graveyard ally and gives +1 attack and +1 health.
 */
using SharpUnit;

public class ExileAllyForGrowthCard_Test : TestCase {

	private ShadowEraCard testCard;

	public ExileAllyForGrowthCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model 	= new GameModel();
		testCard 			= new ShadowEraCard(26, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		int attack		= testCard.attack;
		int health		= testCard.curHealth;
		ShadowEraCard c = new ShadowEraCard(21, 1);
		// Only an Ally card in a graveyard makes the ability usable.
		GameModel.AddGraveyard(c);
		GameModel.Cast(testCard);
		testCard.SetTarget(c);
		// The target is set directly and OnUseAbility is called without paying the cost.
		testCard.OnUseAbility();
		Assert.AreEqual(attack+1, testCard.attack);
		Assert.AreEqual(health+1, testCard.curHealth);
		Assert.False(GameModel.GraveyardContains(c));
	}
}
