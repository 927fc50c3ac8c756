/*
 * Tests card 130 on a fresh GameModel with a hero set for each side. It puts two cards in the
 * graveyard and one in the deck, casts the card, and expects an empty graveyard, three cards in
 * the deck, and both former graveyard cards among them.
 */
using UnityEngine;
using SharpUnit;

public class se130_Test:TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 130;
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER,0);
		// Heroes for both sides are set in SetUp before any test casts.
		GameModel.SetHero(new ShadowEraCard(1,0));
		GameModel.SetHero(new ShadowEraCard(1,1));
	}
	
	public override void TearDown ()
	{
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER,testCard.cardNumber);
	}

	[Test]
	public void TestOnCast()
	{
		ShadowEraCard bearTamer= new ShadowEraCard(21,0);
		ShadowEraCard bodyGuard= new ShadowEraCard(23,0);
		
		GameModel.AddGraveyard(bearTamer);
		GameModel.AddGraveyard(bodyGuard);
		GameModel.AddDeck(new ShadowEraCard(22,0));
		
		testCard.OnCast();
		Assert.AreEqual(0,GameModel.GraveyardCount());
		// 1 card already in the deck plus 2 from the graveyard gives 3.
		Assert.AreEqual(3,GameModel.DeckCount());
		Assert.True(GameModel.DeckContains(bearTamer));
		Assert.True(GameModel.DeckContains(bodyGuard));
	}
}
