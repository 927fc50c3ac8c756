/*
 * Tests for Prophecies card 24, whose ability targets one enemy ally. After the ability hits
 * Lexicarium, an attack by a card 21 ally must deal its full attack. After three EndTurn calls the
 * same attack must deal one less, showing the effect has worn off. Using the ability on Kairos
 * must stop the damage that the attacking Clari DeLyons took before.
 */
using UnityEngine;
using SharpUnit;

public class ex024_Test : TestCase
{
	ShadowEraCard testCard;
	
	public ex024_Test()
		: base()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(24, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}

	
	
	[Test]
	public void TestOnUseAbility()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard ally = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally);
		ShadowEraCard enemyAlly = new ShadowEraCard(43, 1);	// Lexicarium
		GameModel.AddAlly(enemyAlly);
		
		GameModel.SetCurSide(0);
		testCard.SetTarget(enemyAlly);
		testCard.OnUseAbility();
		
		GameModel.Attack(ally, enemyAlly);
		Assert.AreEqual(enemyAlly.maxHealth - ally.attack, enemyAlly.curHealth);
		// Both cards are restored to full health so the later attack is measured from the same
		// start.
		ally.curHealth = ally.maxHealth;
		enemyAlly.curHealth = enemyAlly.maxHealth;
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		GameModel.Attack(ally, enemyAlly);
		Assert.AreEqual(enemyAlly.maxHealth - ally.attack + 1, enemyAlly.curHealth);
	}
	
	[Test]
	public void TestWithKairos()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		
		ShadowEraCard ally = new ShadowEraCard(30, CardSet.Prophecies, 1);	// Kairos
		GameModel.AddAlly(ally);
		ally.SetExhausted(false);
		
		ShadowEraCard enemyAlly = new ShadowEraCard(45, 0);	// Clari DeLyons
		GameModel.AddAlly(enemyAlly);
		
		GameModel.Attack(enemyAlly, hero2);
		Assert.AreEqual(enemyAlly.maxHealth - ally.attack, enemyAlly.curHealth);
		// Both cards are healed and Kairos is readied again so the second attack starts from the
		// same state as the first.
		enemyAlly.Heal(100, hero1);
		ally.Heal(100, hero1);
		ally.SetExhausted(false);
		
		GameModel.Cast(testCard);
		testCard.SetTarget(ally);
		testCard.OnUseAbility();
		
		GameModel.Attack(enemyAlly, hero2);
		Assert.AreEqual(enemyAlly.maxHealth, enemyAlly.curHealth);
	}
}
