/*
 * Tests card 100 attacking two side 1 allies in turn. Each attack should destroy its target, put
 * it in the graveyard and give the hero 1 shadow energy. The second kill, which comes after an
 * EndTurn, should pay again, for a total of 2.
 */
using SharpUnit;

public class ex100_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex100_Test(){
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(100, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestUse(){
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		ShadowEraCard card1 = new ShadowEraCard(47, 1);
		ShadowEraCard card2 = new ShadowEraCard(47, 1);
		
		GameModel.AddAlly(card1);
		GameModel.AddAlly(card2);
		GameModel.AddAlly(testCard);
		
		GameModel.SetCurSide(0);
		
		int heroEnergyOrig = hero.shadowEnergy;
		
		Assert.AreEqual(2, GameModel.EnemyAlliesCount());
		GameModel.Attack(testCard, card1);
		card1.Update(5);
		
		Assert.AreEqual(1, GameModel.EnemyAlliesCount());
		Assert.True(GameModel.GraveyardContains(card1));
		Assert.AreEqual(heroEnergyOrig+1, hero.shadowEnergy);
		
		// The second attack follows an EndTurn, so the energy gain must not depend on staying
		// within the first turn.
		GameModel.EndTurn();
		
		GameModel.Attack(testCard, card2);
		card2.Update(5);
		
		Assert.AreEqual(0, GameModel.AlliesCount());
		Assert.True(GameModel.GraveyardContains(card2));
		Assert.AreEqual(heroEnergyOrig+2, hero.shadowEnergy);
	}
}
