/*
 * Checks card 182 held by side 0. When the hero attacks a side-1 ally, each side must end holding
 * the other side's deck card, with both decks empty. Attacking card 36, or losing health through
 * card 118 cast by side 1 on the hero's ally, must move no cards.
 */
using UnityEngine;
using SharpUnit;

public class se182_Test : TestCase {

	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 182;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestSpeacialCase() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.AddAlly(new ShadowEraCard(21, 1));
		GameModel.AddAlly(new ShadowEraCard(21, 0));
		ShadowEraCard myCard = new ShadowEraCard(21, 0);
		ShadowEraCard enemyCard = new ShadowEraCard(23, 1);
		GameModel.AddDeck(myCard);
		// Switching to side 1 around AddDeck puts enemyCard into side 1's deck; play returns to
		// side 0 before the item is added.
		GameModel.SetCurSide(1);
		GameModel.AddDeck(enemyCard);
		GameModel.SetCurSide(0);
		GameModel.AddItem(testCard);

		GameModel.Attack(myHero, GameModel.GetEnemyAlly(0));
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.EnemyHandCount());
		// Side 0's hand must hold side 1's card and side 1's hand side 0's card, so ownership
		// flipped both ways.
		Assert.True(GameModel.GetHand(0) == enemyCard);
		Assert.True(GameModel.GetEnemyHand(0) == myCard);
		Assert.AreEqual(0, GameModel.EnemyDeckCount());
		Assert.AreEqual(0, GameModel.DeckCount());
	}

	[Test]
	public void TestAgainstArmoredAlly() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.AddAlly(new ShadowEraCard(36, 1));
		ShadowEraCard myCard = new ShadowEraCard(21, 0);
		ShadowEraCard enemyCard = new ShadowEraCard(23, 1);
		GameModel.AddDeck(myCard);
		GameModel.SetCurSide(1);
		GameModel.AddDeck(enemyCard);
		GameModel.SetCurSide(0);
		GameModel.AddItem(testCard);
		GameModel.Attack(myHero, GameModel.GetEnemyAlly(0));
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.DeckCount());
	}

	[Test]
	public void TestWithRabidBite() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		ShadowEraCard myCard = new ShadowEraCard(21, 0);
		GameModel.AddAlly(myCard);
		myCard.SetExhausted(false);
		// enemyCard is built for side 0 and goes into side 0's deck; enemyCard2 goes into side 1's
		// deck.
		ShadowEraCard enemyCard = new ShadowEraCard(21, 0);
		ShadowEraCard enemyCard2 = new ShadowEraCard(23, 1);
		GameModel.AddDeck(enemyCard);
		GameModel.SetCurSide(1);
		GameModel.AddDeck(enemyCard2);
		GameModel.SetCurSide(0);
		GameModel.AddItem(testCard);

		GameModel.SetCurSide(1);
		ShadowEraCard spell = new ShadowEraCard(118, 1);
		GameModel.AddHand(spell);
		GameModel.Cast(spell);
		spell.SetTarget(myCard);
		spell.OnCast();
		GameModel.SetCurSide(0);
		// The hero loses exactly myCard.attack, yet the hand stays at 0 and the deck at 1, so no
		// side-0 draw happened.
		Assert.AreEqual(myHero.maxHealth - myCard.attack, myHero.curHealth);
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.DeckCount());
	}
	
}
