/*
 * Tests card 61 attached to side 0's snake. Whoever fights the host takes 1 Magic and 1 Fire
 * damage, and Fire damage to the host is fully prevented. Health is raised to 20 so no combatant
 * dies during the checks.
 */
using UnityEngine;
using SharpUnit;

public class FireAttachmentAbility_Test : TestCase
{
    
	ShadowEraCard testCard;
    
    public FireAttachmentAbility_Test()
    {
		
    }
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(61, CardSet.Prophecies);
	}
	
	public override void TearDown(){
		
	}
	
	[Test]
    public void TestAttach()
    {
		GameModel.AddHand(testCard);
		ShadowEraCard snake = new ShadowEraCard(21, 0);
		GameModel.AddAlly(snake);
		snake.curHealth = 20;
		snake.maxHealth = 20;
		snake.baseHealth = 20;
		
		GameModel.Cast(this.testCard);
		testCard.SetTarget(snake);
		testCard.OnCast();
		
		Assert.AreEqual(1, snake.attachedCards.Count);
		
		ShadowEraCard snake2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(snake2);
		snake2.curHealth = 20;
		snake2.maxHealth = 20;
		snake2.baseHealth = 20;
		
		ShadowEraCard snake3 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(snake3);
		snake3.curHealth = 20;
		snake3.maxHealth = 20;
		snake3.baseHealth = 20;
		
		// snake is the one attacked, so snake2 takes snake's combat damage plus the 2 from
		// OnEnterCombat.
		GameModel.Attack(snake2, snake);
		Assert.AreEqual(snake2.maxHealth - snake.attack - 2, snake2.curHealth);
		snake.curHealth = snake.maxHealth;
		
		// For Fire damage to the host, GetDamageReduction returns the whole amount, so 10 Fire
		// leaves snake at full health.
		snake.Damage(10, 0f, null, false, false, AttackTypeEnum.Fire);
		Assert.AreEqual(snake.maxHealth, snake.curHealth);
		
	}
	
}
