/*
 * Checks that card 65 of the Prophecies set removes every ally attachment. Before the cast, three
 * side 0 allies carry two, one and zero attachments placed by cards of both sides. Afterwards, all
 * three carry none.
 */
using UnityEngine;
using SharpUnit;

public class ex065_Test : TestCase {
	private ShadowEraCard testCard;
	
	public ex065_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(65, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestUse() {
		ShadowEraCard card1 = new ShadowEraCard(67, 1);
		ShadowEraCard card2 = new ShadowEraCard(66, 0);
		ShadowEraCard card3 = new ShadowEraCard(154, 0);
		GameModel.AddHand(card1);
		GameModel.AddHand(card2);
		GameModel.AddHand(card3);
		ShadowEraCard alA = new ShadowEraCard(22, 0);
		ShadowEraCard alB = new ShadowEraCard(26, 0);
		ShadowEraCard alC = new ShadowEraCard(30, 0);
		GameModel.AddAlly(alA);
		GameModel.AddAlly(alB);
		GameModel.AddAlly(alC);
		GameModel.SetCurSide(1);
		card1.SetTarget(alA);
		// OnCast is called directly, so the attachments are placed without going through
		// GameModel.Cast.
		card1.OnCast();
		GameModel.EndTurn();
		card2.SetTarget(alA);
		card2.OnCast();
		card3.SetTarget(alB);
		card3.OnCast();

		// These counts confirm the setup before the purge, so the later zeros show a real removal.
		Assert.AreEqual(2, alA.attachedCards.Count);
		Assert.AreEqual(1, alB.attachedCards.Count);
		Assert.AreEqual(0, alC.attachedCards.Count);
		// OnCast is called directly, so only the purge effect itself is measured.
		testCard.OnCast();
		Assert.AreEqual(0, alA.attachedCards.Count);
		Assert.AreEqual(0, alB.attachedCards.Count);
		Assert.AreEqual(0, alC.attachedCards.Count);
	}
}
