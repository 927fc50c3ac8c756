/*
 * Tests for Fates card 118, each on a fresh GameModel with the card in hand. One casts it and
 * applies direct damage, not an attack, to an ally, which then stays in the graveyard. The other
 * has an enemy attack kill the ally and expects it out of the graveyard with two cards in hand.
 */
using UnityEngine;
using SharpUnit;

public class sf118_Test : TestCase
{
	ShadowEraCard testCard;
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard (118, CardSet.Fates, 0);
		
		GameModel.AddHand (testCard);
	}

    public override void TearDown ()
    {
		
	}
	
	[Test]
	public void TestNoAbility ()
	{
		GameModel.Cast (testCard);
		
		ShadowEraCard ally = new ShadowEraCard (49, 0);
		GameModel.AddAlly (ally);
		
		ally.Damage (10);
	
		GameModel.Update (10);
		
		Assert.AreEqual (0, GameModel.HandCount ());
		Assert.AreEqual (1, GameModel.GraveyardCount ());
	}
	
	[Test]
	public void TestAbilityWithWrathOfForest ()
	{
		GameModel.SetHero (new ShadowEraCard (1, 0));
		GameModel.SetHero (new ShadowEraCard (1, 1));
		
		GameModel.AddAlly (testCard);
		
		ShadowEraCard forest = new ShadowEraCard (167, 0);
		GameModel.AddItem (forest);
		
		ShadowEraCard ally = new ShadowEraCard (49, 0);
		GameModel.AddAlly (ally);
		
		ShadowEraCard card1 = new ShadowEraCard (22, 0);
		GameModel.AddDeck (card1);
		
		ShadowEraCard card2 = new ShadowEraCard (21, 0);
		GameModel.AddDeck (card2);
		
		ShadowEraCard enemyAlly = new ShadowEraCard (55, 1);
		GameModel.AddAlly (enemyAlly);
		
		Assert.AreEqual (0, GameModel.HandCount());
		GameModel.Attack (enemyAlly, ally);
	
		GameModel.Update (10);
		
		Assert.AreEqual (2, GameModel.HandCount ());
		Assert.AreEqual (0, GameModel.GraveyardCount ());
		
		// The ally goes back into the deck and two of the three cards (ally, card1, card2) are
		// drawn. Which two depends on the shuffle, so each of the three pairings passes.
		Assert.True ((GameModel.DeckContains (ally) && GameModel.HandContains (card1) && GameModel.HandContains (card2))
					 || (GameModel.HandContains (ally) && GameModel.HandContains (card1) && GameModel.DeckContains (card2))
					 || (GameModel.HandContains (ally) && GameModel.DeckContains (card1) && GameModel.HandContains (card2)));
	}
}
