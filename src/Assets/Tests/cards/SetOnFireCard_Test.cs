/*
 * Tests which enemies can be set on fire and that the burn takes effect and damages the enemy
 * after the turn. The model and card 75 are rebuilt for each test.
 */
using System.Collections.Generic;
using System;
using SharpUnit;

public class SetOnFireCard_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 75;
	
	public SetOnFireCard_Test ()
	{
	}
		
	//code to be run before each test  
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard( CARD_NUMBER, 0 );
	}
	 
	//code to be run after each test
	public override void TearDown()
	{
	}
	
	[Test ()]
	public void TestSetup()
	{
		Assert.AreEqual( CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestValidTarget()
	{
		ShadowEraCard hero = new ShadowEraCard( 1, 1 );
		GameModel.SetHero( hero );
		ShadowEraCard ally = new ShadowEraCard( 21, 1 );
		GameModel.AddAlly( ally );
		
		List<ShadowEraCard> targets = testCard.GetTargets();
		// The enemy hero and its ally are the only enemies. Neither is burning, so both stay in
		// the list, with the hero first.
		Assert.AreEqual( 2, targets.Count );
		Assert.True( targets[0] == hero );
		Assert.True( targets[1] == ally );
	}
	
	[Test]
	public void TestAnimationDone()
	{
		ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
		GameModel.SetHero( enemyHero );
		GameModel.AddDeck( new ShadowEraCard( 21, 1) );
		
		// Standard utilization
		testCard.SetTarget( enemyHero );
		testCard.OnCast();
		enemyHero.Update(3f );
		// The burn is checked after the hero has been updated for 3.0, which matches the effect
		// length passed to DoEffect.
		Assert.True( enemyHero.isOnFire );
		
		GameModel.EndTurn();
		// One EndTurn takes the burning hero from 30 to 29.
		Assert.AreEqual( 29, enemyHero.curHealth );
	}
}
