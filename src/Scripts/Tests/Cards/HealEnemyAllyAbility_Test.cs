/*
 * Checks that card 59 sets an enemy ally's health to 1, casting the same card instance twice.
 */
using UnityEngine;
using SharpUnit;

public class HealEnemyAllyAbility_Test : TestCase
{
    
	ShadowEraCard testCard;
    
    public HealEnemyAllyAbility_Test()
    {
		
    }
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(59, CardSet.Prophecies);
	}
	
	public override void TearDown(){
		
	}
	
	[Test]
    public void TestAbility()
    {
		ShadowEraCard snake = new ShadowEraCard(21, 1);
		GameModel.AddAlly(snake);
		
		GameModel.AddHand(this.testCard);
		
		GameModel.Cast(this.testCard);
		
		testCard.SetTarget(snake);
		// OnCast adds 1 minus the current health, e.g. an ally at 3 gains -2 and ends at 1.
		testCard.OnCast();
		
		Assert.AreEqual( 1, snake.curHealth);
		
		ShadowEraCard snake2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(snake2);
		
		// The first cast moved testCard to the graveyard, so it goes back into hand before reuse.
		GameModel.AddHand(this.testCard);
		
		GameModel.Cast(this.testCard);
		
		testCard.SetTarget(snake2);
		testCard.OnCast();
		
		Assert.AreEqual( 1, snake2.curHealth);
		
	}
	
}
