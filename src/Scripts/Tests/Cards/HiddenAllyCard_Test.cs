/*
 * Checks that card 57's ability keeps it off side 1's attack targets until its owner's next turn.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class HiddenAllyCard_Test : TestCase
{
    
	ShadowEraCard testCard;
    
    public HiddenAllyCard_Test()
    {
		
    }
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(57, CardSet.Prophecies);
	}
	
	public override void TearDown(){
		
	}
	
	[Test]
    public void TestHidden()
    {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		
		ShadowEraCard snake = new ShadowEraCard(21, 1);
		GameModel.AddAlly(snake);
		
		GameModel.AddHand(this.testCard);
		
		GameModel.Cast(this.testCard);
		
		Assert.AreEqual( 1, GameModel.AlliesCount() );
		
		GameModel.EndTurn();
		
		// The ability is not yet used, so snake is expected to have two targets.
		List<ShadowEraCard> targets = GameModel.GetAttackTargets(snake, false);
		Assert.AreEqual(2, targets.Count);
		GameModel.EndTurn();
		
		int oldShadowEnergy = hero1.shadowEnergy;
		
		// Casting the ally already in play is expected to use its ability and lower shadow energy
		// by the asserted amount. This leaves usedAbility true.
		GameModel.Cast(this.testCard);
		
		Assert.AreEqual( oldShadowEnergy -1, hero1.shadowEnergy );
		
		GameModel.EndTurn();
		
		targets = GameModel.GetAttackTargets(snake, false);
		// CanBeTargeted now refuses testCard, leaving one target.
		Assert.AreEqual(1, targets.Count);
		
		// The first EndTurn starts side 0's turn, where OnTurnStart clears usedAbility, so side 1
		// again sees two targets.
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		targets = GameModel.GetAttackTargets(snake, false);
		Assert.AreEqual(2, targets.Count);
		
	}

}
