/*
 * Tests card 164 on a hero that has 28 health and can attack once card 182 is cast. With the item
 * in play, an enemy ally's attack changes neither side's health and leaves the hero unable to
 * attack. Removing the item restores attacking, and the next attack costs the hero the ally's
 * attack and the ally card 182's attack. The second test checks that card 181's attack still grows
 * by 1 when an ally dies with the item in play.
 */
using SharpUnit;

public class se164_Test : TestCase
{
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 164;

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
		ShadowEraCard hero = new ShadowEraCard(20);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyHero = new ShadowEraCard(20, 1);
		GameModel.SetHero(enemyHero);
		
		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);
		
		Assert.AreEqual(28, hero.curHealth);
		Assert.AreEqual(4, ally.curHealth);
		
		GameModel.AddDeck(new ShadowEraCard(1));
		
		GameModel.SetCurSide(0);
		ShadowEraCard enhance = new ShadowEraCard(182, 0);
		GameModel.AddHand(enhance);
		GameModel.Cast(enhance);
		
		Assert.AreEqual(true, hero.CanAttack());
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		GameModel.Attack(ally, hero);
		Assert.AreEqual(28, hero.curHealth);
		Assert.AreEqual(4, ally.curHealth);
		
		Assert.AreEqual(false, hero.CanAttack());
		
		GameModel.RemoveItem(testCard);
		
		Assert.AreEqual(true, hero.CanAttack());
		
		Assert.AreEqual(28, hero.curHealth);
		GameModel.Attack(ally, hero);
		Assert.AreEqual(hero.maxHealth - ally.attack, hero.curHealth);
		Assert.AreEqual(ally.maxHealth - enhance.attack, ally.curHealth);

		Assert.AreEqual(true, hero.CanAttack());
	}
	
	[Test]
	public void TestWithMournblade() 
	{
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		ShadowEraCard mournblade = new ShadowEraCard(181);
		GameModel.AddItem(mournblade);
		int mournbladeAttack = mournblade.attack;
		
		ShadowEraCard ally = new ShadowEraCard(21);
		
		GameModel.AddAlly(ally);
		
		// Damage of 99 is expected to kill the ally once Update runs, which is what raises card
		// 181's attack.
		ally.Damage(99);
		ally.Update(2f);
		Assert.AreEqual(mournbladeAttack + 1, mournblade.attack);
		
		mournbladeAttack = mournblade.attack;
		// Added straight to the items without Cast, so OnCast never runs before the second ally
		// dies.
		GameModel.AddItem(testCard);
		
		ShadowEraCard ally2 = new ShadowEraCard(21);
		
		GameModel.AddAlly(ally2);
		
		ally2.Damage(99);
		ally2.Update(2f);
		Assert.AreEqual(mournbladeAttack + 1, mournblade.attack);
	}

}
