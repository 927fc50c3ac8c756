/*
 * Tests card 54 of Prophecies, targeted at side 0's hero. The deck holds eight cards numbered 21
 * and the hand holds four cards numbered 29.
 */
using UnityEngine;
using SharpUnit;

public class ProphecyCard054_Test : TestCase
{
    
	ShadowEraCard testCard;
    
    public ProphecyCard054_Test()
    {
		
    }
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(54, CardSet.Prophecies);
	}
	
	public override void TearDown(){
		
	}
	
	[Test]
    public void TestAbility()
    {
		GameModel.SetHero( new ShadowEraCard(1, 0));
		GameModel.SetHero( new ShadowEraCard(1, 1));
		
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		
		GameModel.AddHand( new ShadowEraCard(29, 0));
		GameModel.AddHand( new ShadowEraCard(29, 0));
		GameModel.AddHand( new ShadowEraCard(29, 0));
		GameModel.AddHand( new ShadowEraCard(29, 0));
		
		GameModel.AddHand( testCard );
		
		GameModel.Cast( testCard );
		// The target is set after Cast and OnCast is called directly, the same pattern the other
		// targeted-card tests here use.
		testCard.SetTarget( GameModel.GetHero() );
		
		testCard.OnCast();
		
		// Hand and deck sizes must be unchanged, yet a hand card must match 21 in Crystals. The
		// hand began with only 29s plus testCard, so that card came from the deck.
		Assert.AreEqual( 4, GameModel.HandCount() );
		Assert.AreEqual( 8, GameModel.DeckCount() );
		int cryCount = 0;
		for (int i = 0; i < GameModel.HandCount(); i++){
			if (GameModel.GetHand(i).IsCardNumber(21, CardSet.Crystals) ){
				cryCount++;
			}
		}
		
		Assert.True( cryCount > 0 );
	}
	
}
