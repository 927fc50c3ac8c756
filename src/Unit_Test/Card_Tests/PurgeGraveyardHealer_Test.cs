/*
 * Two tests of the purge. The first targets a card in its own graveyard and expects all three
 * matching cards removed, the other two kept, and the hero healed by 3. The second ends the turn
 * so the other side casts it on a Fates-set card in the opposing graveyard, with the same heal of
 * 3.
 */
using System;
using SharpUnit;

public class PurgeGraveyardHealer_Test : TestCase {
	private ShadowEraCard testCard;
	
	public PurgeGraveyardHealer_Test() {
		
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(105, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
		
	}
	
	[Test]
	public void TestRemoveCrystalsCards() {
		GameModel.AddHand(testCard);
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddGraveyard(target);
		GameModel.AddGraveyard(new ShadowEraCard(21, 0));
		GameModel.AddGraveyard(new ShadowEraCard(21, 0));
		// Different card numbers, so these two survive the purge.
		GameModel.AddGraveyard(new ShadowEraCard(22, 0));
		GameModel.AddGraveyard(new ShadowEraCard(23, 0));
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		int normalHealth = hero.maxHealth;
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		GameModel.Update(10f);
		
		Assert.False(GameModel.GraveyardContains(target));
		// Two survivors plus the cast card itself, which OnCast moves to the graveyard, give 3.
		Assert.AreEqual(3, GameModel.GraveyardCount());
		// Three matching cards removed give +3, measured from max health.
		Assert.AreEqual(normalHealth+3, hero.curHealth);
	}
	
	[Test]
	public void TestRemoveEnemyFatesCards() {
		ShadowEraCard target = new ShadowEraCard(21, CardSet.Fates, 0);
		GameModel.AddGraveyard(target);
		GameModel.AddGraveyard(new ShadowEraCard(21, CardSet.Fates, 0));
		GameModel.AddGraveyard(new ShadowEraCard(21, CardSet.Fates, 0));
		GameModel.AddGraveyard(new ShadowEraCard(22, 0));
		GameModel.AddGraveyard(new ShadowEraCard(23, 0));
		ShadowEraCard oldHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(oldHero);
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		int normalHealth = hero.maxHealth;
		ShadowEraCard cast = new ShadowEraCard(105, CardSet.Prophecies, 1);
		GameModel.AddDeck(cast);
		GameModel.EndTurn();
		GameModel.Cast(cast);
		// The target lies in the casting side's enemy graveyard, so this confirms GetTargets
		// includes enemy graveyard cards.
		Assert.True(cast.GetTargets().Contains(target));
		cast.SetTarget(target);
		cast.OnCast();
		GameModel.Update(10f);
		
		Assert.False(GameModel.GraveyardContains(target));
		// Of five cards, three matches are removed, leaving 2.
		Assert.AreEqual(2, GameModel.EnemyGraveyardCount());
		Assert.AreEqual(normalHealth + 3, hero.curHealth);
	}
}
