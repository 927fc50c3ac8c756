/// <summary>
/// Tests the card numbered 188 alongside armor and weapon items on both sides. SetUp builds a fresh
/// model with one hero per side. Each test adds the test item, the same armor for both sides and a
/// weapon for the enemy, then resolves an attack and checks durability and health. The two offense
/// tests differ only in the armor card used. The defense test ends the turn before the enemy hero
/// attacks.
/// </summary>
public class sf188_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	ShadowEraCard myhero;
	ShadowEraCard enemyhero;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(188, CardSet.Fates, 0);
		myhero = new ShadowEraCard(1, 0);
		enemyhero = new ShadowEraCard(2, 1);
		GameModel.SetHero(myhero);
		GameModel.SetHero(enemyhero);
	}

	public override void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestNoAbilityOnOffense()
	{
		GameModel.AddItem(testCard);

		ShadowEraCard enemyarmor = new ShadowEraCard(165, 1);
		ShadowEraCard enemyweapon = new ShadowEraCard(184, 1);
		ShadowEraCard myarmor = new ShadowEraCard(165, 0);
		GameModel.AddItem(enemyarmor);
		GameModel.AddItem(enemyweapon);
		GameModel.AddItem(myarmor);

		GameModel.Attack(myhero, enemyhero);
		GameModel.Update(20.0f);

		// With armor 165, the enemy armor, enemy weapon and enemy hero are expected to stay at 4,
		// 3 and 30.
		SharpUnit.Assert.AreEqual(4, enemyarmor.durability);
		SharpUnit.Assert.AreEqual(3, enemyweapon.durability);
		SharpUnit.Assert.AreEqual(30, enemyhero.curHealth);

		SharpUnit.Assert.AreEqual(4, myarmor.durability);
		// The test item is expected to end at 1 durability in every test.
		SharpUnit.Assert.AreEqual(1, testCard.durability);

		SharpUnit.Assert.AreEqual(30, myhero.curHealth);
	}

	[SharpUnit.Test]
	public void TestAbilityOnOffense()
	{
		GameModel.AddItem(testCard);

		ShadowEraCard enemyarmor = new ShadowEraCard(167, 1);
		ShadowEraCard enemyweapon = new ShadowEraCard(184, 1);
		ShadowEraCard myarmor = new ShadowEraCard(167, 0);
		GameModel.AddItem(enemyarmor);
		GameModel.AddItem(enemyweapon);
		GameModel.AddItem(myarmor);

		GameModel.Attack(myhero, enemyhero);
		GameModel.Update(20.0f);

		// With armor 167, the enemy armor and weapon drop to 2, the enemy hero to 29, and the
		// owner's armor to 3, while the owner's hero stays at 30.
		SharpUnit.Assert.AreEqual(2, enemyarmor.durability);
		SharpUnit.Assert.AreEqual(2, enemyweapon.durability);
		SharpUnit.Assert.AreEqual(29, enemyhero.curHealth);

		SharpUnit.Assert.AreEqual(3, myarmor.durability);
		SharpUnit.Assert.AreEqual(1, testCard.durability);

		SharpUnit.Assert.AreEqual(30, myhero.curHealth);
	}

	[SharpUnit.Test]
	public void TestAbilityOnDefense()
	{
		GameModel.AddItem(testCard);

		ShadowEraCard enemyarmor = new ShadowEraCard(167, 1);
		ShadowEraCard enemyweapon = new ShadowEraCard(184, 1);
		ShadowEraCard myarmor = new ShadowEraCard(167, 0);
		GameModel.AddItem(enemyarmor);
		GameModel.AddItem(enemyweapon);
		GameModel.AddItem(myarmor);

		GameModel.EndTurn();

		// Ending the turn alone already takes the enemy hero to 29, before any attack.
		SharpUnit.Assert.AreEqual(29, enemyhero.curHealth);

		GameModel.Attack(enemyhero, myhero);
		GameModel.Update(20.0f);

		SharpUnit.Assert.AreEqual(3, myarmor.durability);
		SharpUnit.Assert.AreEqual(1, testCard.durability);

		SharpUnit.Assert.AreEqual(30, myhero.curHealth);

		SharpUnit.Assert.AreEqual(2, enemyarmor.durability);
		SharpUnit.Assert.AreEqual(2, enemyweapon.durability);
		// After the enemy hero's attack, it is at 28, while the owner's side is unchanged; the
		// following asserts repeat the earlier ones.
		SharpUnit.Assert.AreEqual(28, enemyhero.curHealth);

		SharpUnit.Assert.AreEqual(3, myarmor.durability);
		SharpUnit.Assert.AreEqual(1, testCard.durability);

		SharpUnit.Assert.AreEqual(30, myhero.curHealth);
	}
}
