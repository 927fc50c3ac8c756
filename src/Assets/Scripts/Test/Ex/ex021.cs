/*
 * Tests for Prophecies card 21, expected to ignore shadow abilities while its passives work. Tengu
 * Berserker's ability must kill a card 21 ally and wound Aktorr Apprentice yet leave the test card
 * unhurt. With Logan and Sundered Soul Breaker, the card must lose exactly the weapon's attack.
 * Hero 1's ability must fail on it until Layarian Diplomat blocks its passives. Nightwind
 * Monarch's stealth must skip it.
 */
using UnityEngine;
using SharpUnit;

public class ex021_Test : TestCase
{
	ShadowEraCard testCard;
	
	public ex021_Test()
		: base()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(21, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}

	
	
	[Test]
	public void TestImmuneShadowAbilities()
	{
		GameModel.AddAlly(testCard);
		int beginHealth = testCard.curHealth;
		ShadowEraCard ally = new ShadowEraCard(21, 0);
		ShadowEraCard ally2 = new ShadowEraCard(31, 0);	// Aktorr Apprentice
		GameModel.AddAlly(ally);
		GameModel.AddAlly(ally2);
		
		ShadowEraCard hero = new ShadowEraCard(5, 1);	// Tengu Berserker
		GameModel.SetHero(hero);
		hero.shadowEnergy = 5;
		GameModel.Cast(hero);
		
		Assert.AreEqual(0, ally.curHealth);
		Assert.AreEqual(2, ally2.curHealth);
		Assert.AreEqual(beginHealth, testCard.curHealth);
	}
	
	[Test]
	public void TestWithLogan()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard hero = new ShadowEraCard(12, 1);	// Logan
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
		ShadowEraCard breaker = new ShadowEraCard(184, 1);	// Sundered Soul Breaker
		GameModel.AddItem(breaker);
		
		GameModel.Cast(hero);
		GameModel.Attack(hero, testCard);
		
		testCard.Update(10);
		hero.Update(10);
		
		Assert.AreEqual(testCard.maxHealth - breaker.attack, testCard.curHealth);
	}
	
	[Test]
	public void TestWithLayarianDiplomat()
	{
		GameModel.AddAlly(testCard);
		GameModel.SetCurSide(1);
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 5;
		GameModel.Cast(hero);
		
		// SetTarget picks the test card for the hero's ability, and the update gives the ability
		// time to resolve.
		GameModel.SetTarget(testCard, false);
		testCard.Update(5);
		
		// Still alive because it is immune to shadow abilities when in play
		Assert.True(GameModel.AlliesContains(testCard));
		
		ShadowEraCard diplomat = new ShadowEraCard(6, CardSet.Prophecies, 1);	// Layarian Diplomat
		diplomat.SetTarget(testCard);
		diplomat.OnCast();
		Assert.True(GameModel.AlliesContains(diplomat));
		// With its passives blocked the immunity check fails, so the hero's second cast can now
		// target and destroy it.
		Assert.False(GameModel.CheckCanUsePassiveAbilities(testCard));
		
		GameModel.Cast(hero);
		Assert.True(hero.GetAbilityTargets().Contains(testCard));	// Now the hero can use its ability on it.
		GameModel.SetTarget(testCard, false);
		testCard.Update(5);
		Assert.True(GameModel.GraveyardContains(testCard));
	}
	
	[Test]
	public void TestWithMoonstalker()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard ally = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally);
		
		ShadowEraCard hero = new ShadowEraCard(18, 0);	// Nightwind Monarch
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
		
		GameModel.Cast(hero);
		Assert.True(GameModel.CheckHasStealth(ally));
		// Immunity keeps the friendly stealth effect off the test card too, not only hostile
		// effects.
		Assert.False(GameModel.CheckHasStealth(testCard));	// Isn't affected because it is immune to shadow.
	}
}
