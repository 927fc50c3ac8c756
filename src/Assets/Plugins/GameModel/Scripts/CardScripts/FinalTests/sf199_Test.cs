/*
 * Tests for card 199 of the Fates set. They check that a second weapon can be cast only once the
 * first is gone, and that card 68 can't be cast while it is in play. Two combats, one where the
 * first hero attacks a side-1 Ally and one where that Ally attacks, expect the Ally removed from
 * the game and its hero at 29. A third Ally is killed after the side changes and is expected in
 * the graveyard with the side-1 hero unharmed.
 */
using UnityEngine;

using SharpUnit;

// Card Description:
// Whenever damages an enemy Ally, that enemy hero also takes 1 damage and exiles that Ally. BREAKABLE: Cannot destroy another item to cast. 

public class sf199_Test : TestCase {
	private ShadowEraCard testCard;
	
	public sf199_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(199,CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	public override void TearDown() {}

	[Test]
	public void TestOnlyOneWeapon() {
		GameModel.SetHero(new ShadowEraCard(1));
		
		GameModel.AddHand(testCard);

		ShadowEraCard testCard2 = new ShadowEraCard(200,CardSet.Fates);
		GameModel.AddHand(testCard2);
		Assert.True(testCard2.CanCast());
		
		GameModel.Cast(testCard);
		
		Assert.False(testCard2.CanCast());
	
		// Durability 1 makes the single DecreaseDurability call break the weapon, which must free
		// the way for testCard2.
		testCard.durability = 1;
		testCard.DecreaseDurability();
		
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.True(testCard2.CanCast());
	}
    [Test]
    public void TestWithDesperateTactics() {
		GameModel.SetHero(new ShadowEraCard(1));
		
		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		
        ShadowEraCard testCard3 = new ShadowEraCard(68,CardSet.Fates);
        GameModel.AddHand(testCard3);
        Assert.False(testCard3.CanCast());
    }

	[Test]
	public void TestSpeacialCase() {
		ShadowEraCard enemyHero = new ShadowEraCard(1);
		enemyHero.Damage(10);
		GameModel.SetHero(enemyHero);

		ShadowEraCard heroCard = new ShadowEraCard(1,1);
		GameModel.SetHero(heroCard);		
		
		ShadowEraCard chosen = new ShadowEraCard(25,1);
		GameModel.AddAlly(chosen);

		GameModel.AddItem(testCard);

		// 1 remaining, should be deleted
		testCard.durability = 1;
		
		// The first hero set attacks the side-1 Ally; the side-1 hero is expected at 29, and the
		// Ally is expected in the removed list, not the graveyard.
		GameModel.Attack(enemyHero,GameModel.GetEnemyAlly(0));
        // Advances the model so the attack resolves before the checks.
        GameModel.Update(10f);
		
		Assert.AreEqual(29,heroCard.curHealth);
		Assert.True(GameModel.RemovedContains(chosen));
		Assert.False(GameModel.GraveyardContains(chosen));
	}

	[Test]
	public void TestWithMindControl()  {
		ShadowEraCard heroCard = new ShadowEraCard(1,0);
		GameModel.SetHero(heroCard);		
		
		ShadowEraCard heroCard2 = new ShadowEraCard(1,1);
		GameModel.SetHero(heroCard2);		
		
		GameModel.AddItem(testCard);

        ShadowEraCard released = new ShadowEraCard(21,0);
        GameModel.AddAlly(released);
        released.maxHealth = 100;
        released.curHealth = 100;
        ShadowEraCard cast = new ShadowEraCard(126,1);
        GameModel.AddDeck(cast);
        
        // EndTurn runs first; card 126 is then aimed at the side-0 Ally and cast directly through
        // OnCast.
        GameModel.EndTurn();
        
        cast.SetTarget(released);
        cast.OnCast();
        released.Update(2f);
        
		// The Ally here ends in the graveyard, not the removed list, the side-0 hero loses 3, and
		// the side-1 hero keeps full health.
		Assert.True(GameModel.GraveyardContains(released));
		Assert.False(GameModel.RemovedContains(released));
		Assert.AreEqual(heroCard.maxHealth-3,heroCard.curHealth);
		Assert.AreEqual(heroCard2.maxHealth,heroCard2.curHealth);
	}

	[Test]
	public void TestDefense() {
		ShadowEraCard heroCard = new ShadowEraCard(1,0);
		GameModel.SetHero(heroCard);		
		
		ShadowEraCard heroCard2 = new ShadowEraCard(1,1);
		GameModel.SetHero(heroCard2);		
		
		ShadowEraCard chosen = new ShadowEraCard(25,1);
		GameModel.AddAlly(chosen);

		GameModel.AddItem(testCard);
		GameModel.AddDeck(new ShadowEraCard(22,1));
		
		GameModel.EndTurn();
		
		// After EndTurn the side-1 Ally attacks the side-0 hero, so the weapon's effect is checked
		// for a defending hero.
		GameModel.Attack(GameModel.GetAlly(0),heroCard);
        GameModel.Update(2f);
		
		Assert.False(GameModel.GraveyardContains(chosen));
		Assert.True(GameModel.RemovedContains(chosen));
		Assert.AreEqual(29,heroCard2.curHealth);
		// The side-0 hero loses exactly the Ally's attack.
		Assert.AreEqual(heroCard.maxHealth-chosen.attack,heroCard.curHealth);
	}
}
