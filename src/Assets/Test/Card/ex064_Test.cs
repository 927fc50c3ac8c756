/*
 * Exercises card 64 of the Prophecies set against a fresh GameModel in each test. The tests check
 * that a targeted ally returns to a deck, that a card taken from side 0 goes back to side 0's
 * deck, and that the target list empties while card 175 is in play.
 */
using UnityEngine;
using SharpUnit;

public class ex064_Test : TestCase {
	private ShadowEraCard testCard;
	
	public ex064_Test() {
	}
	
	public override void SetUp() {
		// Replacing the static model isolates each test. The two SetHero calls give sides 0 and 1
		// a hero.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(64, CardSet.Prophecies, 0);
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));
	}
	public override void TearDown() {
	}
	[Test]
	public void TestUse() {
		ShadowEraCard card1 = new ShadowEraCard(22, 1);
		ShadowEraCard card2 = new ShadowEraCard(26, 1);
		GameModel.AddAlly(card1);
		GameModel.AddAlly(card2);
		GameModel.SetCurSide(1);
		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(2, GameModel.AlliesCount());
		// The turn passes on from side 1 before the card is cast.
		GameModel.EndTurn();
		testCard.SetTarget(card1);
		testCard.OnCast();
		// The target leaves side 1's allies and enters side 1's deck, so the allies drop from 2 to
		// 1 and the deck grows from 0 to 1.
		Assert.AreEqual(1, GameModel.AlliesCount(1));
		Assert.AreEqual(1, GameModel.DeckCount(1));
		Assert.True(GameModel.DeckContains(card1));
	}
	[Test]
	public void TestWithStolenCard() {
		ShadowEraCard card1 = new ShadowEraCard(21, 0);
		GameModel.AddDeck(card1);
		ShadowEraCard ce = new ShadowEraCard(1, 0);
		GameModel.SetHero(ce);
		ShadowEraCard card2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(card2);
		ShadowEraCard bs = new ShadowEraCard(182, 0);
		GameModel.AddItem(bs);
		GameModel.SetCurSide(1);
		// After the attack, card1 from side 0's deck is in the current side's hand. Casting it
		// then puts it among side 1's allies.
		GameModel.Attack(ce, card2);
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(card1));
		GameModel.Cast(card1);
		Assert.AreEqual(0, GameModel.DeckCount(0));
		Assert.AreEqual(1, GameModel.AlliesCount(1));
		GameModel.EndTurn();
		testCard.SetTarget(card1);
		testCard.OnCast();
		// The card goes back to side 0's deck, not to the side that held it as an ally.
		Assert.AreEqual(0, GameModel.AlliesCount(1));
		Assert.AreEqual(1, GameModel.DeckCount(0));
		Assert.True(GameModel.DeckContains(card1));
	}
	
	[Test]
	public void TestWithMockingArmor() {
		ShadowEraCard card1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(card1);
		ShadowEraCard card2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(card2);
		GameModel.AddHand(testCard);
		// One enemy ally gives one target. Card 175 in play removes it, and killing that card with
		// 99 damage plus Update brings it back.
		Assert.AreEqual(1, testCard.GetTargets().Count);
		ShadowEraCard card3 = new ShadowEraCard(175, 1);
		GameModel.AddHand(card3);
		GameModel.Cast(card3);
		Assert.AreEqual(0, testCard.GetTargets().Count);
		card3.Damage(99);
		card3.Update(2);
		Assert.AreEqual(1, testCard.GetTargets().Count);
	}
}
