/*
 * Checks card 66 of the Prophecies set as a side 0 item. Each attachment cast afterwards, by
 * either side, costs hero hB one health, while hero hA keeps full health. After three attachments
 * hB has lost 3.
 */
using UnityEngine;
using SharpUnit;

public class ex066_Test : TestCase {
	private ShadowEraCard testCard;
	
	public ex066_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(66, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestUse() {
		ShadowEraCard hA = new ShadowEraCard(3, 0);
		ShadowEraCard hB = new ShadowEraCard(18, 1);
		GameModel.SetHero(hA);
		GameModel.SetHero(hB);
		ShadowEraCard alA = new ShadowEraCard(26, 0);
		ShadowEraCard alB = new ShadowEraCard(47, 1);
		GameModel.AddAlly(alA);
		GameModel.AddAlly(alB);
		ShadowEraCard atA = new ShadowEraCard(67, 1);
		ShadowEraCard card2 = new ShadowEraCard(66, 1);
		ShadowEraCard card3 = new ShadowEraCard(154, 0);
		GameModel.AddHand(atA);
		GameModel.AddHand(card2);
		GameModel.AddHand(card3);
		ShadowEraCard dA = new ShadowEraCard(22, 0);
		ShadowEraCard dB = new ShadowEraCard(22, 0);
		ShadowEraCard dC = new ShadowEraCard(22, 0);
		ShadowEraCard dD = new ShadowEraCard(22, 0);
		GameModel.AddDeck(dA);
		GameModel.AddDeck(dB);
		GameModel.AddDeck(dC);
		GameModel.AddDeck(dD);
		ShadowEraCard dEA = new ShadowEraCard(44, 1);
		ShadowEraCard dEB = new ShadowEraCard(44, 1);
		ShadowEraCard dEC = new ShadowEraCard(44, 1);
		GameModel.AddDeck(dEA);
		GameModel.AddDeck(dEB);
		GameModel.AddDeck(dEC);
		// The starting health values are saved so that later asserts can measure the cumulative
		// loss.
		int myHeroHealth1 = hA.curHealth;
		int enHeroHealth1 = hB.curHealth;
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Casting puts the card among side 0's items.
		Assert.AreEqual(1, GameModel.ItemsCount());
		
		GameModel.Cast(card3);
		card3.SetTarget(alA);
		card3.OnCast();
		// OnCardCast is fired after OnCast, so card3 is already attached to alA, which the damage
		// reaction requires.
		GameModel.OnCardCast(card3);
		Assert.AreEqual(1, alA.attachedCards.Count);
		Assert.AreEqual(hA.maxHealth, hA.curHealth);
		// One attachment leaves hA at max health and hB down 1.
		Assert.AreEqual(hB.maxHealth - 1, hB.curHealth);
		
		// On side 1's turn the damage still lands on hB, reaching 2 after card2 and 3 after atA.
		GameModel.EndTurn();
		GameModel.Cast(card2);
		card2.SetTarget(alB);
		card2.OnCast();
		GameModel.OnCardCast(card2);
		Assert.AreEqual(myHeroHealth1, hA.curHealth);
		Assert.AreEqual(enHeroHealth1 - 2, hB.curHealth);
		
		GameModel.Cast(atA);
		atA.SetTarget(alA);
		atA.OnCast();
		GameModel.OnCardCast(atA);
		Assert.AreEqual(myHeroHealth1, hA.curHealth);
		Assert.AreEqual(enHeroHealth1 - 3, hB.curHealth);
	}
}
