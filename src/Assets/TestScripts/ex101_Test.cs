/*
 * Tests card 101 by poisoning the hero and setting it on fire, casting the card on it and updating
 * the model; both flags are expected to be cleared.
 */
using SharpUnit;

public class ex101_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex101_Test(){
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(101, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestRemoveNegativeEffects(){
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		hero.isPoisoned = true;
		hero.isOnFire = true;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(hero);
		testCard.OnCast();
		
		GameModel.Update(10);
		
		Assert.False(hero.isPoisoned);
		Assert.False(hero.isOnFire);
	}
}
