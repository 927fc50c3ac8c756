/*
 * Checks card 67 of the Prophecies set for side 0. It lowers side 0's attachment costs by one but
 * not side 1's, and it rescues a destroyed side 0 attachment from the graveyard. Attachments of
 * side 1, or ones sitting on side 1's allies, stay in the graveyard, and the discount ends once
 * the card leaves hero hA.
 */
using UnityEngine;
using SharpUnit;

public class ex067_Test : TestCase {
	private ShadowEraCard testCard;
	
	public ex067_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(67, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}
	[Test]
	public void TestSummonAndDestroyAttachment() {
		ShadowEraCard dA = new ShadowEraCard(22, 0);
		ShadowEraCard dB = new ShadowEraCard(22, 0);
		ShadowEraCard dC = new ShadowEraCard(22, 0);
		GameModel.AddDeck(dA);
		GameModel.AddDeck(dB);
		GameModel.AddDeck(dC);
		ShadowEraCard hA = new ShadowEraCard(1, 0);
		ShadowEraCard hB = new ShadowEraCard(1, 1);
		GameModel.SetHero(hA);
		GameModel.SetHero(hB);
		hA.curHealth = 10;
		ShadowEraCard alA = new ShadowEraCard(22, 0);
		ShadowEraCard alB = new ShadowEraCard(47, 1);
		GameModel.AddAlly(alA);
		GameModel.AddAlly(alB);
		ShadowEraCard atA = new ShadowEraCard(67, 0);
		ShadowEraCard aC = new ShadowEraCard(154, 0);
		ShadowEraCard aB = new ShadowEraCard(66, 1);
		GameModel.AddHand(aC);
		GameModel.AddHand(atA);
		GameModel.AddHand(aB);
		int myAttachCost = atA.castCost;
		int enAttachCost = aB.castCost;
		int unAttachCost = aC.castCost;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Side 0's attachments atA and aC each cost one less, while side 1's aB keeps its price.
		Assert.AreEqual(myAttachCost - 1, GameModel.GetSummoningCost(atA));
		Assert.AreEqual(enAttachCost, GameModel.GetSummoningCost(aB));
		Assert.AreEqual(unAttachCost - 1, GameModel.GetSummoningCost(aC));
		
		// aC sits on side 0's ally alA, and atA sits on side 1's ally alB. The later asserts
		// contrast these two placements.
		aC.SetTarget(alA);
		aC.OnCast();
		atA.SetTarget(alB);
		atA.OnCast();
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		hA.Update(5);
		Assert.False(GameModel.GraveyardContains(aC));
		// aC has left the graveyard, and either the deck or the hand is accepted as its
		// destination.
		Assert.True(GameModel.DeckContains(aC) || GameModel.HandContains(aC));
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		aB.Damage(99);
		aB.Update(5);
		hA.Update(5);
		// aB belongs to side 1 and atA sits on side 1's ally, so both stay in the graveyard.
		Assert.True(GameModel.GraveyardContains(aB));
		atA.Damage(99);
		atA.Update(5);
		Assert.True(GameModel.GraveyardContains(atA));
		
		GameModel.EndTurn();
		// Removing the card from hA ends the discount, so atA is back to its full cost.
		hA.RemoveAttachedCard(testCard, false);
		Assert.AreEqual(myAttachCost, GameModel.GetSummoningCost(atA));
	}
}
