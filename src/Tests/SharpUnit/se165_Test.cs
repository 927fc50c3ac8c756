/*
 * Tests card 165's effect on allies. Casting it turns a friendly 3/4 ally into 5/5 and cuts a
 * 3-attack enemy's hit on the hero to 1. After OnKilled and RemoveItem the ally is 3/4 again and
 * the same hit deals 3. Further tests check the +1 health on cards 36 and 57, its loss when card
 * 162 is cast over it, and that losing the bonus does not remove card 57 from play.
 */
using SharpUnit;

public class se165_Test : TestCase
{
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 165;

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
		
		ShadowEraCard ally = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally);
		
		ShadowEraCard ally2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally2);
		
		Assert.AreEqual(3, ally.attack);
		Assert.AreEqual(4, ally.curHealth);

		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		ally.Update(5f);
		Assert.AreEqual(5, ally.attack);
		Assert.AreEqual(5, ally.curHealth);
		Assert.AreEqual(2, testCard.defense);
		
		GameModel.Attack(ally2, hero);
		Assert.AreEqual(29, hero.curHealth);
		// The test calls OnKilled itself before RemoveItem, and the stat checks after it expect
		// the bonus to be gone.
		testCard.OnKilled();
		GameModel.RemoveItem(testCard);

		
		ally.Update(5f);
		Assert.AreEqual(3, ally.attack);
		Assert.AreEqual(4, ally.curHealth);
		
		GameModel.Attack(ally2, hero);
		Assert.AreEqual(26, hero.curHealth);
	}
	
	[Test]
	public void TestWithArmoredSandworm() 
	{
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		ShadowEraCard armor = new ShadowEraCard(36);
		GameModel.AddAlly(armor);
		Assert.AreEqual(5, armor.curHealth);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		armor.Update(5f);
		Assert.AreEqual(6, armor.curHealth);
		
		testCard.OnKilled();
		GameModel.RemoveItem(testCard);
		
		armor.Update(5f);
		
		Assert.AreEqual(5, armor.curHealth);
	}
	
	
	[Test]
	public void TestReplace() 
	{
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		ShadowEraCard armor = new ShadowEraCard(36);
		GameModel.AddAlly(armor);
		Assert.AreEqual(5, armor.curHealth);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		armor.Update(5f);
		Assert.AreEqual(6, armor.curHealth);
		
		// Casting card 162 from the same side is expected to displace this item, so card 36's
		// health drops back to 5.
		ShadowEraCard unleash = new ShadowEraCard(162, 0);
		GameModel.AddHand(unleash);
		GameModel.Cast(unleash);
		
		
		testCard.Update(5f);
		armor.Update(5f);
		
		Assert.AreEqual(5, armor.curHealth);
	}
	
	
	[Test]
	public void TestWithMoltenDestroyer() 
	{
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		ShadowEraCard moltenDes = new ShadowEraCard(57);
		GameModel.AddAlly(moltenDes);
		int moltenDesHP = moltenDes.curHealth;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		moltenDes.Update(5f);
		Assert.AreEqual(moltenDesHP+1, moltenDes.curHealth);
		
		// Damage of 99 ends the item itself; card 57 must lose only the +1 health and stay among
		// the allies.
		testCard.Damage(99);
		testCard.Update(2f);
		moltenDes.Update(2f);
		Assert.AreEqual(moltenDesHP, moltenDes.curHealth);
		Assert.True(GameModel.AlliesContains(moltenDes));
	}
	
	
}
