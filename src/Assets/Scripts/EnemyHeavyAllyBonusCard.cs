/*
 * Tests for the card built from id 11 of CardSet.Prophecies, whose attack and health grow with
 * qualifying enemy allies. Each test reads attack and curHealth first, then adds enemy allies or
 * casts spells from either side. Every expectation is therefore a delta from the card's own
 * starting stats.
 */
using UnityEngine;

public class EnemyHeavyAllyBonusCard_Test : SharpUnit.TestCase {
	
	private ShadowEraCard testCard;
	
	public EnemyHeavyAllyBonusCard_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(11, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAttackAndHealthIncreased() {
		GameModel.AddAlly(testCard);
		
		int attack = testCard.attack;
		int health = testCard.curHealth;
		
		ShadowEraCard sandraTrueblade = new ShadowEraCard(23, 1);
		ShadowEraCard erikaShadowhunter = new ShadowEraCard(29, 1);
		ShadowEraCard nightCrawler = new ShadowEraCard(22, 1);
		
		GameModel.AddAlly(sandraTrueblade);
		GameModel.AddAlly(erikaShadowhunter);
		GameModel.AddAlly(nightCrawler);
		
		// +2 is the most that either bonus method returns, whatever the number of enemies.
		SharpUnit.Assert.AreEqual(attack + 2, testCard.attack);
		SharpUnit.Assert.AreEqual(health + 2, testCard.curHealth);
		
		// Damage(99) alone already removes this source from the count, since allies whose
		// curHealth is not above 0 are skipped.
		sandraTrueblade.Damage(99);
		sandraTrueblade.Update(5f);
		
		// The drop to +1 means only two of the three enemies counted before. Had all three met
		// castCost >= 3, the cap of 2 would have held the bonus at +2.
		SharpUnit.Assert.AreEqual(attack + 1, testCard.attack);
		SharpUnit.Assert.AreEqual(health + 1, testCard.curHealth);
	}
	
	[SharpUnit.Test]
	public void TestWithFurrionTerror1() {
		GameModel.AddAlly(testCard);
		// This test and the next differ only in starting curHealth: with 1 the card ends in the
		// graveyard after the side-1 spell, with 2 it does not.
		testCard.curHealth = 1;
		
		GameModel.SetCurSide(1);
		
		ShadowEraCard spell = new ShadowEraCard(28, CardSet.Prophecies, 1);
		GameModel.AddHand(spell);
		GameModel.Cast(spell);
		
		testCard.Update(5f);
		
		SharpUnit.Assert.True( GameModel.GraveyardContains(testCard) );
	}
	
	[SharpUnit.Test]
	public void TestWithFurrionTerror2() {
		GameModel.AddAlly(testCard);
		testCard.curHealth = 2;
		
		GameModel.SetCurSide(1);
		
		ShadowEraCard spell = new ShadowEraCard(28, CardSet.Prophecies, 1);
		GameModel.AddHand(spell);
		GameModel.Cast(spell);
		
		testCard.Update(5f);
		
		SharpUnit.Assert.False( GameModel.GraveyardContains(testCard) );
	}
	
	[SharpUnit.Test]
	public void TestWithSynchronicity() {
		GameModel.AddAlly(testCard);
		
		int attack = testCard.attack;
		int health = testCard.curHealth;
		ShadowEraCard pocketArchival1 = new ShadowEraCard(23, 0);
		// pocketArchival1 is on the card's own side, so it adds nothing. Only pocketArchival2 on
		// side 1 gives the +1 asserted below.
		GameModel.AddAlly(pocketArchival1);
		
		GameModel.SetCurSide(1);
		ShadowEraCard pocketArchival2 = new ShadowEraCard(23, 1);
		GameModel.AddAlly(pocketArchival2);
		
		SharpUnit.Assert.AreEqual(attack + 1, testCard.attack);
		
		GameModel.SetCurSide(0);
		ShadowEraCard spell = new ShadowEraCard(93, CardSet.Prophecies, 0);
		GameModel.AddHand(spell);
		GameModel.Cast(spell);
		
		spell.SetTarget(pocketArchival1);
		spell.SetTarget(pocketArchival2);
		spell.OnCast();
		
		pocketArchival1.Update(2f);
		pocketArchival2.Update(2f);
		
		// Once both allies are back in the decks they are no longer counted, so attack and health
		// return to the starting values.
		SharpUnit.Assert.True( GameModel.DeckContains(pocketArchival1) );
		SharpUnit.Assert.True( GameModel.DeckContains(pocketArchival2) );
		SharpUnit.Assert.AreEqual(attack, testCard.attack);
		SharpUnit.Assert.AreEqual(health, testCard.curHealth);
	}
	
	[SharpUnit.Test]
	public void TestWithReinforcedArmor() {
		GameModel.AddAlly(testCard);
		
		int attack = testCard.attack;
		int health = testCard.curHealth;
		
		ShadowEraCard p = new ShadowEraCard(133, 0);
		GameModel.AddHand(p);
		GameModel.Cast(p);
		
		p.SetTarget(testCard);
		p.OnCast();
		
		// With one attachment present, the same three enemies and the same death must still give
		// +2 and then +1, as in the first test.
		SharpUnit.Assert.AreEqual(1, testCard.attachedCards.Count);
		
		ShadowEraCard sandraTrueblade = new ShadowEraCard(23, 1);
		ShadowEraCard erikaShadowhunter = new ShadowEraCard(29, 1);
		ShadowEraCard nightCrawler = new ShadowEraCard(22, 1);
		
		GameModel.AddAlly(sandraTrueblade);
		GameModel.AddAlly(erikaShadowhunter);
		GameModel.AddAlly(nightCrawler);
		
		SharpUnit.Assert.AreEqual(attack + 2, testCard.attack);
		SharpUnit.Assert.AreEqual(health + 2, testCard.curHealth);
		
		sandraTrueblade.Damage(99);
		sandraTrueblade.Update(5f);
		
		SharpUnit.Assert.AreEqual(attack + 1, testCard.attack);
		SharpUnit.Assert.AreEqual(health + 1, testCard.curHealth);
	}
}
