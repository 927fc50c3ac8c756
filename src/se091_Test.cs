using System.Collections.Generic;

/***********************
 * Revitalize tests
 * 
 * Remove all active effects (harmful and beneficial) on a single target card.
 * Heal for 4.
************************/
public class se091_Test : SharpUnit.TestCase
{
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 91;
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
		// Called to uninitialize the test - runs after test code
	}
	
	[SharpUnit.Test]
	public void TestSetup()
	{
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[SharpUnit.Test]
	public void TestGetTargets()
	{
		// Setup
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);

		ShadowEraCard friendlyMinion1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(friendlyMinion1);

		ShadowEraCard friendlyMinion2 = new ShadowEraCard(26, 0);
		GameModel.AddAlly(friendlyMinion2);

		// Run
		SharpUnit.Assert.AreEqual(0, testCard.GetTargets().Count);

		// Undamaged cards give no targets. Damaging the hero and the second ally yields both, hero
		// first, while the untouched first ally stays out.
		hero.Damage(2);
		friendlyMinion2.Damage(2);

		List<ShadowEraCard> targets = testCard.GetTargets();
		SharpUnit.Assert.AreEqual(2, targets.Count);
		SharpUnit.Assert.True(targets[0] == hero);
		SharpUnit.Assert.True(targets[1] == friendlyMinion2);
	}

	[SharpUnit.Test]
	public void TestUse()
	{
		// Setup
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);

		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);

		ShadowEraCard friendlyMinion1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(friendlyMinion1);

		// damage minion
		friendlyMinion1.Damage(2);
		SharpUnit.Assert.AreEqual(2, friendlyMinion1.curHealth);

		// add good and bad spells
		ShadowEraCard healCard = new ShadowEraCard(92, 0);
		healCard.SetTarget(friendlyMinion1);
		healCard.OnCast();
		// badCard is owned by side 1, the other side from the caster, so it is the attachment that
		// gets removed.
		ShadowEraCard badCard = new ShadowEraCard(67, 1);
		badCard.SetTarget(friendlyMinion1);
		badCard.OnCast();
		// both were attached
		SharpUnit.Assert.AreEqual(2, friendlyMinion1.attachedCards.Count);
		SharpUnit.Assert.True(friendlyMinion1.attachedCards[0] == healCard);
		SharpUnit.Assert.True(friendlyMinion1.attachedCards[1] == badCard);

		// also put on fire
		friendlyMinion1.SetOnFire(null);
		SharpUnit.Assert.True(friendlyMinion1.isOnFire);

		// Run
		testCard.SetTarget(friendlyMinion1);
		testCard.OnCast();

		// Update(5.0) runs the delayed heal and OnEffectDone: health 2 plus 4 stops at 4, and one
		// of the two attachments is left.
		friendlyMinion1.Update(5.0f);
		SharpUnit.Assert.AreEqual(4, friendlyMinion1.curHealth);
		SharpUnit.Assert.AreEqual(1, friendlyMinion1.attachedCards.Count);
		// did not remove the heal - that was added witht the current owner
		SharpUnit.Assert.True(friendlyMinion1.attachedCards[0] == healCard);
		// and no longer on fire
		SharpUnit.Assert.False(friendlyMinion1.isOnFire);
	}

	[SharpUnit.Test]
	public void TestWithDisabled()
	{
		// Setup
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);

		ShadowEraCard friendlyMinion1 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(friendlyMinion1);

		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));

		// Run
		SharpUnit.Assert.AreEqual(0, testCard.GetTargets().Count);

		GameModel.EndTurn();
		// A full-health ally with no attachments is expected to become a target once disabled.
		friendlyMinion1.Disable(1);

		GameModel.EndTurn();
		List<ShadowEraCard> targets = testCard.GetTargets();
		SharpUnit.Assert.AreEqual(1, targets.Count);
		SharpUnit.Assert.True(targets[0] == friendlyMinion1);
	}
}
