/// <summary>
/// Checks that the item under test adds 1 damage when its hero attacks an enemy ally.
/// </summary>
public class sf185_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(185, CardSet.Fates, 0);
	}

	public override void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		//give player hero
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);

		//put sword of might on the field
		GameModel.AddItem(testCard);

		ShadowEraCard enemyAlly = new ShadowEraCard(33, CardSet.Fates, 1);
		GameModel.AddAlly(enemyAlly);

		GameModel.Attack(myHero, enemyAlly);

		// Expected health is max health minus the weapon's attack minus the single bonus point.
		SharpUnit.Assert.AreEqual(enemyAlly.maxHealth - testCard.attack - 1, enemyAlly.curHealth);
	}
}
