/*
 * Tests card 102 on side 0, cast from the hand. Before the cast the enemy hand is hidden.
 * Afterwards it is visible, one card is drawn from the end of the deck, and own allies gain 1
 * attack, including an ally added later. OnTurnEnd then hides the hand again, removes the bonus
 * and puts the card in the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class se102_Test : TestCase {
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 102;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown() {
	}
	
	/**
	 Test that this card defaults correctly
	 **/
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void ViewEnemyHandAndDrawACard() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);

		ShadowEraCard enemy1 = new ShadowEraCard(21, 1);
		ShadowEraCard ally1 = new ShadowEraCard(21, 0);
		ShadowEraCard ally2 = new ShadowEraCard(22, 0);
		ShadowEraCard card1 = new ShadowEraCard(23, 0);
		ShadowEraCard card2 = new ShadowEraCard(24, 0);
		ShadowEraCard card3 = new ShadowEraCard(25, 0);
		
		GameModel.AddHand(enemy1);
		GameModel.AddAlly(ally1);
		GameModel.AddHand(ally2);
		GameModel.AddDeck(card1);
		GameModel.AddDeck(card2);
		GameModel.AddDeck(card3);
		GameModel.AddHand(testCard);
		
		Assert.AreEqual(1, GameModel.EnemyHandCount());
		Assert.AreEqual(false, GameModel.CanViewEnemyHand());
		
		Assert.AreEqual(3, GameModel.DeckCount());
		// The hand holds ally2 and the test card; enemy1 belongs to side 1, so it went to side 1's
		// hand.
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.AlliesCount());
		
		// The last deck index is the top of the deck, so card3 is the card expected in hand after
		// the draw.
		Assert.True(GameModel.GetDeck(GameModel.DeckCount()-1) == card3);
		
		GameModel.Cast(testCard);

		Assert.AreEqual(true, GameModel.CanViewEnemyHand());
		// The hand stays at 2 because the cast card leaves it and card3 arrives at index 1.
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(2, GameModel.DeckCount());
		Assert.True(GameModel.GetHand(1) == card3);
		
		// ally1 was on the board before the cast and shows 4. ally2 is put on the board afterwards
		// and still gets the bonus, showing 3.
		Assert.AreEqual(4, ally1.attack);

		GameModel.AddAlly(ally2);

		Assert.AreEqual(3, ally2.attack);

		testCard.OnTurnEnd();

		Assert.AreEqual(false, GameModel.CanViewEnemyHand());

		Assert.AreEqual(3, ally1.attack);
		// Both allies lose the bonus, going from 4 to 3 and from 3 to 2. The single graveyard card
		// is the test card itself.
		Assert.AreEqual(2, ally2.attack);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
}
