/*
 * Tests card 99 over four turn ends with four cards in each side's deck, alternating sides. Before
 * each EndTurn one hero's shadow energy is set. At 0, no card reaches that side's graveyard; at 3,
 * one card of that side's deck is expected there, card23 for side 0 and card12 for side 1. In
 * every case the hero's energy is unchanged afterwards.
 */
using SharpUnit;

public class ex099_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex099_Test(){
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(99, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestUse(){
		ShadowEraCard hero1 = new ShadowEraCard(8);
		ShadowEraCard hero2 = new ShadowEraCard(5, 1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);
		
		ShadowEraCard card21 = new ShadowEraCard(22, 0);
		ShadowEraCard card22 = new ShadowEraCard(22, 0);
		ShadowEraCard card23 = new ShadowEraCard(22, 0);
		ShadowEraCard card24 = new ShadowEraCard(22, 0);
		GameModel.AddDeck(card21);
		GameModel.AddDeck(card22);
		GameModel.AddDeck(card23);
		GameModel.AddDeck(card24);
		
		ShadowEraCard card11 = new ShadowEraCard(47, 1);
		ShadowEraCard card12 = new ShadowEraCard(47, 1);
		ShadowEraCard card13 = new ShadowEraCard(47, 1);
		ShadowEraCard card14 = new ShadowEraCard(47, 1);
		GameModel.AddDeck(card11);
		GameModel.AddDeck(card12);
		GameModel.AddDeck(card13);
		GameModel.AddDeck(card14);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		hero1.SetShadowEnergy(0);
		GameModel.EndTurn();
		// The side is set again after each EndTurn, before any count that takes no side argument
		// is read.
		GameModel.SetCurSide(0);
		
		Assert.AreEqual(0, hero1.shadowEnergy);
		Assert.AreEqual(0, GameModel.GraveyardCount());
		
		GameModel.SetCurSide(1);
		hero2.SetShadowEnergy(0);
		
		Assert.AreEqual(1, GameModel.HandCount());
		
		GameModel.EndTurn();
		GameModel.SetCurSide(1);
		
		Assert.AreEqual(0, hero2.shadowEnergy);
		Assert.AreEqual(0, GameModel.GraveyardCount());
		
		GameModel.SetCurSide(0);
		hero1.shadowEnergy = 3;
		
		Assert.AreEqual(1, GameModel.HandCount());
		
		GameModel.EndTurn();
		GameModel.SetCurSide(0);
		
		Assert.AreEqual(3, hero1.shadowEnergy);
		Assert.AreEqual(1, GameModel.GraveyardCount());
		// The expected card is card23, not card24, the last card added to that deck.
		Assert.True(GameModel.GraveyardContains(card23));
		
		GameModel.SetCurSide(1);
		hero2.shadowEnergy = 3;
		
		Assert.AreEqual(2, GameModel.HandCount());
		
		GameModel.EndTurn();
		GameModel.SetCurSide(1);
		
		Assert.AreEqual(3, hero2.shadowEnergy);
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.True(GameModel.GraveyardContains(card12));
	}
}
