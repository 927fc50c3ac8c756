/*
 * Tests the Fates card numbered 28 in combat against the shadow hero. That side has an item whose
 * attack grows with its allies: 2 at first, then 3 after sandSnake joins. The test card still ends
 * at full health both when attacked and when attacking.
 */
using SharpUnit;

public class sf028_Test : TestCase 
{
    private ShadowEraCard testCard;

	public sf028_Test()
	{

	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(28, CardSet.Fates, 0);
	}

	public override void TearDown()
	{

	}

	[Test]
	public void TestWithIncreasedDamage() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard shadowHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(shadowHero);
		
		GameModel.AddAlly(testCard);
		// Side 1 becomes the current side so that the shadow hero can attack first.
		GameModel.SetCurSide(1);

		ShadowEraCard sparkleBrandItem = new ShadowEraCard(190, CardSet.Fates, 1); //Sparklebrand, item. increases atk by 1 per ally you control
		GameModel.AddItem(sparkleBrandItem);
		Assert.AreEqual(2, sparkleBrandItem.attack);

		ShadowEraCard sandSnake = new ShadowEraCard(100, CardSet.Fates, 1);
		GameModel.AddAlly(sandSnake);
		Assert.AreEqual(3, sparkleBrandItem.attack);

		GameModel.Attack(shadowHero, testCard);
		testCard.Update(5);
		Assert.AreEqual(testCard.maxHealth, testCard.curHealth); //not damaged

		// After EndTurn the roles swap and the test card attacks the shadow hero, then is checked
		// again for full health.
		GameModel.EndTurn();
		GameModel.Attack(testCard, shadowHero);
		testCard.Update(5);
		Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
	}
}
