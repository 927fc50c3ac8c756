/// <summary>
/// Checks that the card numbered 181, placed as an item, restores 1 health to its damaged hero when
/// the hero kills an ally in combat.
/// </summary>
public class sf181_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(181, CardSet.Fates, 0);
	}

	public override void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		ShadowEraCard myhero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myhero);
		myhero.Damage(1);

		SharpUnit.Assert.AreEqual(myhero.maxHealth - 1, myhero.curHealth);

		GameModel.AddItem(testCard);

		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);

		// Leaves the ally at 1 health, so the hero's attack is lethal.
		ally.Damage(ally.maxHealth - 1);

		SharpUnit.Assert.AreEqual(1, ally.curHealth);

		GameModel.Attack(myhero, ally);
		ally.Update(5.0f);
		SharpUnit.Assert.True(GameModel.GraveyardContains(ally));

		// The hero went from maxHealth - 1 back to full, a heal of exactly 1.
		SharpUnit.Assert.AreEqual(myhero.maxHealth, myhero.curHealth);
	}
}
