/*
 * Tests the guardian's counterattack: when it happens, the states that stop it, and the limit on
 * casting more than one.
 */
using System;
using SharpUnit;

public class HeroGuardianCard_Test : TestCase {
	
	private ShadowEraCard testCard;
	
	public HeroGuardianCard_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model		= new GameModel();
		testCard 			= new ShadowEraCard(30, CardSet.Prophecies, 0);
	}

	[Test]
	public void TestUnique()
	{
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		Assert.True(testCard.CanCast());
		// With one guardian already among the allies, a second copy with the same number cannot be
		// cast.
		GameModel.AddAlly(testCard);
		ShadowEraCard testCard2 = new ShadowEraCard(30, CardSet.Prophecies, 0);
		GameModel.AddHand(testCard2);
		Assert.False(testCard2.CanCast());
	}
	
	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		ShadowEraCard enemy	= new ShadowEraCard(9, 1);
		GameModel.SetHero(hero);
		GameModel.SetHero(enemy);
		ShadowEraCard enemyAlly = new ShadowEraCard(47, 1);
		GameModel.AddAlly(enemyAlly);
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);

		// EndTurn gives the turn to the other side so the enemy can attack the hero.
		GameModel.EndTurn();
		GameModel.Attack(enemyAlly, hero);
		enemyAlly.Update(8);
		// The counterattack kills the attacking ally, and the guardian is still not exhausted
		// afterwards.
		Assert.True(GameModel.GraveyardContains(enemyAlly));
		Assert.False(testCard.isExhausted);

		int enemyHeroHealth	= enemy.curHealth;
		ShadowEraCard enemyHand	= new ShadowEraCard(185, 1);
		GameModel.AddHand(enemyHand);
		// enemyHand's OnCast runs before the enemy hero attacks.
		enemyHand.OnCast();
		GameModel.Attack(enemy, hero);
		enemy.Update(8);
		// The enemy hero loses the guardian's attack, and the guardian loses enemyHand.attack from
		// the exchange.
		Assert.AreEqual(enemyHeroHealth-testCard.attack, enemy.curHealth);
		Assert.AreEqual(testCard.maxHealth-enemyHand.attack, testCard.curHealth);
	}

	[Test]
	public void TestAbilityWhenCantAttack()
	{
		ShadowEraCard hero  = new ShadowEraCard(1, 0);
		ShadowEraCard enemy = new ShadowEraCard(9, 1);
		GameModel.SetHero(hero);
		GameModel.SetHero(enemy);
		ShadowEraCard enemyAlly = new ShadowEraCard(47, 1);
		GameModel.AddAlly(enemyAlly);
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);

		GameModel.EndTurn();
		ShadowEraCard spell		 = new ShadowEraCard(67, 1);
		GameModel.AddHand(spell);
		GameModel.Cast(spell);
		spell.SetTarget(testCard);
		spell.OnCast();
		// The spell brings the guardian's attack to 0, which fails the attack > 0 check in
		// OnExitCombat.
		Assert.AreEqual(0, testCard.attack);

		GameModel.Attack(enemyAlly, hero);
		enemyAlly.Update(8);
		// Full health and a living enemy ally show that no counterattack happened.
		Assert.AreEqual(enemyAlly.maxHealth, enemyAlly.curHealth);
		Assert.True(GameModel.AlliesContains(enemyAlly));
	}

	[Test]
	public void TestAbilityWhenDisabled()
	{
		ShadowEraCard hero  = new ShadowEraCard(1, 0);
		ShadowEraCard enemy = new ShadowEraCard(9, 1);
		GameModel.SetHero(hero);
		GameModel.SetHero(enemy);
		ShadowEraCard enemyAlly = new ShadowEraCard(47, 1);
		GameModel.AddAlly(enemyAlly);
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);

		GameModel.EndTurn();
		// After Disable(3) the guardian makes no counterattack.
		testCard.Disable(3);
		GameModel.Attack(enemyAlly, hero);
		enemyAlly.Update(8);
		Assert.AreEqual(enemyAlly.maxHealth, enemyAlly.curHealth);
		Assert.True(GameModel.AlliesContains(enemyAlly));
	}

	[Test]
	public void TestAbilityWithStealth()
	{
		ShadowEraCard hero  = new ShadowEraCard(1, 0);
		ShadowEraCard enemy = new ShadowEraCard(9, 1);
		GameModel.SetHero(hero);
		GameModel.SetHero(enemy);
		// Same setup, but the enemy ally is built from number 29; no counterattack follows.
		ShadowEraCard enemyAlly = new ShadowEraCard(29, 1);
		GameModel.AddAlly(enemyAlly);
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);

		GameModel.EndTurn();
		GameModel.Attack(enemyAlly, hero);
		enemyAlly.Update(8);
		Assert.AreEqual(enemyAlly.maxHealth, enemyAlly.curHealth);
		Assert.True(GameModel.AlliesContains(enemyAlly));
	}

	[Test]
	public void TestWithMoonstalker()
	{
		ShadowEraCard hero  = new ShadowEraCard(1, 0);
		ShadowEraCard enemy = new ShadowEraCard(18, 1);
		GameModel.SetHero(hero);
		GameModel.SetHero(enemy);
		ShadowEraCard enemyAlly = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyAlly);
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);

		GameModel.EndTurn();
		// Shadow energy 10 lets the enemy hero's Cast run before the attack; no counterattack
		// follows.
		enemy.shadowEnergy = 10;
		GameModel.Cast(enemy);
		GameModel.Attack(enemyAlly, hero);
		enemyAlly.Update(8);
		Assert.AreEqual(enemyAlly.maxHealth, enemyAlly.curHealth);
		Assert.True(GameModel.AlliesContains(enemyAlly));
	}

	[Test]
	public void TestWithRampage()
	{
		ShadowEraCard hero  = new ShadowEraCard(1, 0);
		ShadowEraCard enemy = new ShadowEraCard(9, 1);
		GameModel.SetHero(hero);
		GameModel.SetHero(enemy);
		// The hero starts 10 below max, and rampage attaches to it as the one attached card.
		hero.Damage(10);
		ShadowEraCard rampage = new ShadowEraCard(68, 0);
		GameModel.AddHand(rampage);
		GameModel.Cast(rampage);
		Assert.AreEqual(1, hero.attachedCards.Count);
		ShadowEraCard enemyAlly = new ShadowEraCard(47, 1);
		GameModel.AddAlly(enemyAlly);
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);

		GameModel.EndTurn();
		GameModel.Attack(enemyAlly, hero);
		enemyAlly.Update(8);
		Assert.True(GameModel.GraveyardContains(enemyAlly));
		Assert.False(testCard.isExhausted);
		// The hero ends at maxHealth - 10 - enemyAlly.attack + 2: the attack's damage is taken and
		// 2 comes back during the exchange.
		Assert.AreEqual(hero.maxHealth-10-enemyAlly.attack+2, hero.curHealth);
	}
}
