/*
 * Checks the +1 weapon damage this ally gives side 0's hero against allies. Only snake's health is
 * reset between attacks, so hero1's damage carries over.
 */
using UnityEngine;
using SharpUnit;

public class BowWeaponBonusAlly_Test : TestCase
{
    
	ShadowEraCard testCard;
    
    public BowWeaponBonusAlly_Test()
    {
		
    }
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(58, CardSet.Prophecies);
	}
	
	public override void TearDown(){
		
	}
	
	[Test]
    public void TestExtraDamage()
    {
		ShadowEraCard hero1 = new ShadowEraCard(3, 0);
		GameModel.SetHero(hero1);
		
		ShadowEraCard longBow = new ShadowEraCard(192, 0);
		GameModel.AddItem(longBow);
		longBow.durability = 10;
		
		Assert.AreEqual( 2, longBow.attack );
		
		GameModel.AddAlly(this.testCard);
		
		ShadowEraCard snake = new ShadowEraCard(21, 1);
		GameModel.AddAlly(snake);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		
		// Hero against ally: longBow's 2 plus 1 from GetAttackDamageIncrease gives 3.
		GameModel.Attack(hero1, snake);
		Assert.AreEqual(snake.maxHealth -3, snake.curHealth);
		
		snake.curHealth = snake.maxHealth;
		Assert.AreEqual(hero1.maxHealth - 3, hero1.curHealth);
		
		// Ally attacking the hero: the defending weapon gets +1 from GetDefendDamageIncrease, so
		// snake again takes 3.
		GameModel.Attack(snake, hero1);
		Assert.AreEqual(snake.maxHealth -3, snake.curHealth);
		
		snake.curHealth = snake.maxHealth;
		
		// hero2 is not an ally, so no bonus applies and it takes the bare 2.
		GameModel.Attack(hero1, hero2);
		Assert.AreEqual(hero2.maxHealth -2, hero2.curHealth);
		
		
	}
	
}
