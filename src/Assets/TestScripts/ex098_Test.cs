/*
 * Tests card 98 with hero energies of 1 and 4: casting it raises hero1 to 4. After one EndTurn
 * hero2 has 5 energy yet cannot use its ability; after two more it has 6, can use it again, and
 * the tested card is in the graveyard.
 */
using SharpUnit;

public class ex098_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex098_Test(){
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(98, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestUse(){
		ShadowEraCard hero1 = new ShadowEraCard(7);
		ShadowEraCard hero2 = new ShadowEraCard(5, 1);
		GameModel.SetHero(hero1);
		GameModel.SetHero(hero2);
		
		ShadowEraCard card2 = new ShadowEraCard(22, 0);
		GameModel.AddAlly(card2);
		
		hero1.shadowEnergy = 1;
		hero2.shadowEnergy = 4;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(4, hero1.shadowEnergy);
		
		GameModel.EndTurn();
		
		Assert.AreEqual(5, hero2.shadowEnergy);
		Assert.False(hero2.CanUseAbility());
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		Assert.AreEqual(6, hero2.shadowEnergy);
		Assert.True(hero2.CanUseAbility());
		
		Assert.True(GameModel.GraveyardContains(testCard));
	}
}
