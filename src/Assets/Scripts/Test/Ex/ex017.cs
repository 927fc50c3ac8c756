/*
 * Unit tests for Prophecies card 17 on side 0. SetUp builds a fresh GameModel.model for every test
 * so static game state does not leak between cases. The cases cover a Tengu Berserker ability that
 * destroys the card and leaves the hero 1 health lower, and an ability that refreshes spent mana
 * but keeps the card in play only until the turn ends. They also cover a mirror fight with
 * ordinary damage both ways and direct Damage calls of 0 and 1.
 */
using UnityEngine;
using SharpUnit;

public class ex017_Test : TestCase
{
	ShadowEraCard testCard;
	
	public ex017_Test()
		: base()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(17, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}



	[Test]
	public void TestDamageReturn()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard hero = new ShadowEraCard(5, 1);	// Tengu Berserker
		GameModel.SetHero(hero);
		
		int beginHealth = hero.curHealth;
		hero.OnUseAbility();
		GameModel.Update(7);
		
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.AreEqual(beginHealth - 1, hero.curHealth);
	}
	
	[Test]
	public void TestRenewResources()
	{
		GameModel.AddAlly(testCard);
		
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		// Entering the action state turns the three resources into 3 available mana.
		GameModel.GameStateActivate(GameState.GameStateType.action);
		
		Assert.AreEqual(3, GameModel.availableMana);
		
		ShadowEraCard expend = new ShadowEraCard(21, 0);
		expend.castCost = 3;
		GameModel.AddHand(expend);
		GameModel.Cast(expend);
		
		Assert.AreEqual(0, GameModel.availableMana);
		
		// After the ability and a 2-unit update, mana is back at 2 while the card stays in play;
		// it goes to the graveyard only after EndTurn.
		testCard.OnUseAbility();
		testCard.Update(2);
		GameModel.GameStateActivate(GameState.GameStateType.action);
		
		Assert.False(GameModel.GraveyardContains(testCard));
		Assert.AreEqual(2, GameModel.availableMana);
		
		GameModel.EndTurn();
		testCard.Update(2);
		Assert.True(GameModel.GraveyardContains(testCard));
	}
	
	[Test]
	public void TestTwoAllies()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard ally = new ShadowEraCard(17, CardSet.Prophecies, 1);
		GameModel.AddAlly(ally);
		
		GameModel.Attack(testCard, ally);
		
		Assert.AreEqual(testCard.maxHealth - ally.attack, testCard.curHealth);
		Assert.AreEqual(ally.maxHealth - testCard.attack, ally.curHealth);
	}
	
	[Test]
	public void TestNoDamage()
	{
		GameModel.AddAlly(testCard);
		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);
		ally.attack = 0;
		
		testCard.Damage(0, 0, ally, false, false);
		Assert.AreEqual(ally.maxHealth, ally.curHealth);
		
		testCard.Damage(1, 0, ally, false, false);
		Assert.AreEqual(ally.maxHealth - 1, ally.curHealth);
	}
}
