/*
 * Tests for card 87. Casting it lets the side view its top card until it is destroyed, and its
 * ability reorders the deck.
 */
using SharpUnit;
using UnityEngine;

public class se087_Test : TestCase {
	
	private ShadowEraCard testCard;
	
	static int CARD_NUMBER = 87;
	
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

	[Test]
	public void TestUse () {
		GameModel.SetCurSide(0);
		Assert.AreEqual(false,GameModel.CanViewTopCard());
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(true,GameModel.CanViewTopCard());

		GameModel.SetCurSide(0);
		// Damage(99) followed by Update(5) is what takes the top-card view away again.
		testCard.Damage(99);
		testCard.Update(5);

		Assert.AreEqual(false,GameModel.CanViewTopCard());

	}

	[Test]
	public void TestAbility () {
		ShadowEraCard deck1 = new ShadowEraCard(21,0);
		ShadowEraCard deck2 = new ShadowEraCard(22,0);
		ShadowEraCard deck3 = new ShadowEraCard(23,0);
		GameModel.AddDeck(deck1);
		GameModel.AddDeck(deck2);
		GameModel.AddDeck(deck3);

		Assert.AreEqual(3,GameModel.DeckCount());
		Assert.True(GameModel.GetDeck(0) == deck1);
		Assert.True(GameModel.GetDeck(1) == deck2);
		Assert.True(GameModel.GetDeck(2) == deck3);

		GameModel.AddItem(testCard);
		testCard.OnUseAbility();

		Assert.AreEqual(3,GameModel.DeckCount());
		// Deck order 1, 2, 3 becomes 3, 1, 2: the last entry moves to index 0 and the rest keep
		// their order behind it.
		Assert.True(GameModel.GetDeck(0) == deck3);
		Assert.True(GameModel.GetDeck(1) == deck1);
		Assert.True(GameModel.GetDeck(2) == deck2);

	}

}
