/*
 * Tests card 162, which has defense 2. An enemy ally with attack 3 deals only 1 to the hero and is
 * left with a positive frozenCountdown. That ally still cannot attack after two EndTurn calls
 * while an unfrozen ally can, and it can attack again after a third. Once the item is removed, the
 * same attack deals 3 (29 to 26) and freezes nothing.
 */
using SharpUnit;

public class se162_Test : TestCase
{
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 162;

	public override void SetUp()
	{
	    GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse() 
	{
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		
		GameModel.AddDeck(new ShadowEraCard(1));
		GameModel.AddDeck(new ShadowEraCard(1));
		
		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);
		
		ShadowEraCard ally2 = new ShadowEraCard(26, 1);
		GameModel.AddAlly(ally2);
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(30, hero.curHealth);
		Assert.AreEqual(3, ally.attack);
		Assert.AreEqual(2, testCard.defense);
		
		GameModel.SetCurSide(1);
		GameModel.Attack(ally, hero);
		Assert.AreEqual(29, hero.curHealth);
		Assert.True(ally.frozenCountdown > 0f);
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		Assert.AreEqual(false, ally.CanAttack());
		Assert.True(ally.frozenCountdown > 0f);
		Assert.AreEqual(true, ally2.CanAttack());
		
		GameModel.EndTurn();
		Assert.AreEqual(true, ally.CanAttack());
		Assert.AreEqual(true, ally2.CanAttack());
		
		// Side 0, the item's owner, is current while the item is removed, and then side 1 attacks
		// again.
		GameModel.SetCurSide(0);
		GameModel.RemoveItem(testCard);
		GameModel.SetCurSide(1);
		GameModel.Attack(ally, hero);
		Assert.AreEqual(26, hero.curHealth);
		Assert.AreEqual(0f, ally.frozenCountdown);
	}

}
