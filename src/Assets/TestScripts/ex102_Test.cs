/*
 * Tests card 102, which is built without a side argument. Casting it gives ally1 one extra health,
 * which goes away once the card is destroyed. Using it, whether by the side holding it or from the
 * other side after EndTurn, takes 3 of the hero's 10 shadow energy and leaves the card in the
 * graveyard.
 */
using SharpUnit;

public class ex102_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex102_Test(){
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(102, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestIncreaseHealth(){
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		ShadowEraCard ally1 = new ShadowEraCard(21);
		int ally1HealthOrig = ally1.curHealth;
		GameModel.AddAlly(ally1);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		ally1.Update(2);
		Assert.AreEqual(ally1HealthOrig+1, ally1.curHealth);
		
		testCard.Damage(99);
		testCard.Update(2);
		Assert.AreEqual(ally1HealthOrig, ally1.curHealth);
	}
	
	[Test]
	public void TestActivateByYourOwn(){
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
		
		GameModel.AddItem(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(10);
		
		Assert.AreEqual(7, hero.shadowEnergy);
		Assert.True(GameModel.GraveyardContains(testCard));
	}
	
	[Test]
	public void TestActivateByYourEnemy(){
		// This hero is created for side 1, and the item is only used after EndTurn.
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
		
		GameModel.AddItem(testCard);
		GameModel.EndTurn();
		GameModel.Update(10);
		Assert.True(testCard.CanUseAbility());
		GameModel.Cast(testCard);
		
		GameModel.Update(10);
		Assert.AreEqual(7, hero.shadowEnergy);
		Assert.True(GameModel.GraveyardContains(testCard));
	}
}
