/*
 * Checks that card 56, face-down on side 0, cancels side 1's ability cast from hand and returns
 * that card to its owner.
 */
using UnityEngine;
using SharpUnit;

public class ReturnAbilityTrapCard_Test : TestCase
{
    
	ShadowEraCard testCard;
    
    public ReturnAbilityTrapCard_Test()
    {
		
    }
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(56, CardSet.Prophecies);
	}
	
	public override void TearDown(){
		
	}
	
	[Test]
    public void TestAbility()
    {
		ShadowEraCard hero1 = new ShadowEraCard(3, 0);
		GameModel.SetHero(hero1);
		ShadowEraCard hero2 = new ShadowEraCard(11, 1);
		GameModel.SetHero(hero2);
		
		GameModel.AddHand(this.testCard);
		
		GameModel.Cast(this.testCard);
		
		ShadowEraCard snaker = new ShadowEraCard(78, 1);
		GameModel.AddHand(snaker);
		
		GameModel.AddResource( new ShadowEraCard(21, 1));
		GameModel.AddResource( new ShadowEraCard(21, 1));
		GameModel.AddResource( new ShadowEraCard(21, 1));
		GameModel.AddResource( new ShadowEraCard(21, 1));
		GameModel.AddResource( new ShadowEraCard(21, 1));
		
		// After EndTurn, side 1's five resources give 5 mana to cast snaker.
		GameModel.EndTurn();
		GameModel.UpdateAvailableMana();
		Assert.AreEqual( 5, GameModel.availableMana );
		// OnBeforeCardCast sets cancelCast, returns snaker to hand and destroys the trap with 99
		// damage, so hero1 stays at full health.
		GameModel.Cast(snaker);
		
		Assert.AreEqual( hero1.maxHealth, hero1.curHealth );
		Assert.True( GameModel.GraveyardContains(this.testCard) );
		Assert.True( GameModel.HandContains(snaker) );
		
		// The assertion expects all 5 mana gone even though the cast was cancelled.
		GameModel.UpdateAvailableMana();
		Assert.AreEqual( 0, GameModel.availableMana );
		
	}
	
}
