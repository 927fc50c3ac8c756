/*
 * Checks growth on shadow-energy use, and that a card at 0 health does not grow back.
 */
using SharpUnit;

public class ShadowEnergyGrowthCard_Test : TestCase {

	private ShadowEraCard testCard;

	public ShadowEnergyGrowthCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model		= new GameModel();
		testCard 			= new ShadowEraCard(29, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
		GameModel.AddAlly(testCard);
		int attack  = testCard.attack;
		int health	= testCard.curHealth;
		ShadowEraCard hero = new ShadowEraCard(17, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy	= 10;
		// Casting a hero with shadow energy 10 triggers OnUsedShadowEnergy, giving +1/+1.
		GameModel.Cast(hero);
		Assert.AreEqual(attack+1, testCard.attack);
		Assert.AreEqual(health+1, testCard.curHealth);
	}

	[Test]
	public void TestWithEladwen()
	{
		GameModel.AddAlly(testCard);
		// Health forced to 0 before the shadow energy is used, so the growth is skipped.
		testCard.curHealth	= 0;
		ShadowEraCard hero = new ShadowEraCard(6, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy	= 10;
		GameModel.Cast(hero);
		hero.SetTarget(testCard);
		hero.OnUseAbility();
		testCard.Update(5);
		// Stuck at 0 health, the card ends in the graveyard after Update.
		Assert.True(GameModel.GraveyardContains(testCard));
	}
}
