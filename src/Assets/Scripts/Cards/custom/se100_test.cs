/*
 * Tests card 100 cast from side 0. It should lower each enemy ally's attack by 1, including an
 * ally added later, and leave the enemy hero at 2. Once the card is destroyed, the allies should
 * return to 3. A second test checks that an ally on side 0 stays at 0 attack throughout.
 */
using UnityEngine;
using SharpUnit;

public class se100_Test : TestCase {
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 100;
	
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
	public void TargetIsCursed() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		hero1.attack = 2;
		
		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);

		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		
		Assert.AreEqual(2, ally.attack);
		Assert.AreEqual(2, hero1.attack);
		
		ShadowEraCard ally2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally2);
	
		Assert.AreEqual(2, ally2.attack);
		
		// Side 1 is made current before the kill so that refreshes driven by the current side
		// reach side 1's allies, which go from 2 back to 3.
		GameModel.SetCurSide(1);
		
		testCard.Damage(99);
		
		Assert.AreEqual(3, ally.attack);
		Assert.AreEqual(3, ally2.attack);
	}
	
	[Test]
	public void TestWithHellsteed() {
		ShadowEraCard card1 = new ShadowEraCard(51, 0);
		GameModel.AddAlly(card1);
		
		ShadowEraCard card2 = new ShadowEraCard(100, 0);
		GameModel.AddHand(card2);
		
		GameModel.Cast(card2);
		
		// No heroes are set in this test. The own-side ally shows 0 attack both while the card is
		// in play and after it is destroyed.
		Assert.AreEqual(0, card1.attack);
		
		card2.Damage(99);
		card2.Update(5f);

		Assert.AreEqual(0, card1.attack);
	}
}
