/*
 * Tests for card 85. Two copies held as items each meet a summoned ally, a copy cast by side 1
 * acts on a card that side 0 casts, and in the last test a cast copy is expected to cost hero2 2
 * health once ally 41 is updated.
 */
using SharpUnit;
using UnityEngine;

public class se085_Test : TestCase {

private ShadowEraCard testCard;

static int CARD_NUMBER = 85;

public override void SetUp () {
	GameModel.model = new GameModel();
	testCard = new ShadowEraCard(CARD_NUMBER,0);
}

public override void TearDown () {
}

[Test]
public void TestSetup () {
	Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
}

//when summoned
[Test]
public void TestOnSummoned () {

	ShadowEraCard hero = new ShadowEraCard(1,0);
	GameModel.SetHero(hero);

	ShadowEraCard hero2 = new ShadowEraCard(1,1);
	GameModel.SetHero(hero2);

	ShadowEraCard testCard2 = new ShadowEraCard(CARD_NUMBER,0);
	GameModel.AddItem(testCard);
	GameModel.AddItem(testCard2);

	Assert.AreEqual(2, GameModel.ItemsCount());


	GameModel.SetCurSide(1);

	ShadowEraCard enemy = new ShadowEraCard(21,1);
	enemy.originalOwner = 1;
	GameModel.AddAlly(enemy);

	// Each ally is already at 0 health as soon as AddAlly returns, with side 1 current.
	Assert.AreEqual(0, enemy.curHealth);

	ShadowEraCard enemy2 = new ShadowEraCard(21,1);
	enemy2.originalOwner = 1;
	GameModel.AddAlly(enemy2);

	Assert.AreEqual(0, enemy2.curHealth);

	// Cleanup waits for EndTurn: only then are the allies gone and the graveyard count 2. After
	// switching to side 0, no items remain and both copies are in the graveyard.
	GameModel.EndTurn();

	Assert.AreEqual(0, GameModel.AlliesCount());
	Assert.AreEqual(2, GameModel.GraveyardCount());

	GameModel.SetCurSide(0);

	Assert.AreEqual(0, GameModel.ItemsCount());
	Assert.AreEqual(2, GameModel.GraveyardCount());
	Assert.True(GameModel.GraveyardContains(testCard));
	Assert.True(GameModel.GraveyardContains(testCard2));
}

[Test]
public void TestWithStolenCard () {
	
	ShadowEraCard hero = new ShadowEraCard(1,0);
	GameModel.SetHero(hero);

	ShadowEraCard hero2 = new ShadowEraCard(1,1);
	GameModel.SetHero(hero2);

	GameModel.SetCurSide(1);

	ShadowEraCard spell = new ShadowEraCard(85,1);
	GameModel.AddHand(spell);
	GameModel.Cast(spell);

	ShadowEraCard deck1 = new ShadowEraCard(21,1);
	GameModel.AddDeck(deck1);

	GameModel.SetCurSide(0);

	ShadowEraCard trap = new ShadowEraCard(182,0);
	GameModel.AddItem(trap);

	GameModel.Attack(hero,hero2);

		// After the attack, deck1 is expected as the only card in the current side's hand, and
		// casting it from there leaves it at 0 health.
		Assert.AreEqual(1,GameModel.HandCount());
		Assert.True(GameModel.HandContains(deck1));
		GameModel.Cast(deck1);
		Assert.AreEqual(0,deck1.curHealth);

}


[Test]
public void TestWithDeathBone () {
	
	ShadowEraCard hero = new ShadowEraCard(1,0);
	GameModel.SetHero(hero);

	ShadowEraCard hero2 = new ShadowEraCard(1,1);
	GameModel.SetHero(hero2);

	ShadowEraCard spell = new ShadowEraCard(85,1);
	GameModel.AddHand(spell);
	GameModel.Cast(spell);

	ShadowEraCard deathbone = new ShadowEraCard(41,0);
	GameModel.AddAlly(deathbone);

	// Update(5) on the ally is expected to cost hero2 exactly 2 health.
	deathbone.Update(5);

	Assert.AreEqual(hero2.maxHealth-2,hero2.curHealth);
}

}
