/*
 * SharpUnit test where hero 1 is Fates card 10 and side 0 casts Fates card 106 on side 1's
 * Crystals ally 57. It checks that hero 0 loses 1 health at the cast and 1 more at the following
 * EndTurn.
 */
using UnityEngine;
using SharpUnit;

public class sf106_Test : SharpUnit.TestCase {
	ShadowEraCard testCard = null;
	public sf106_Test () {
	}
	
	// Use this for one-time setup each unit test
	public override void SetUp () {
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(106, CardSet.Fates, 0); 
	}
	
	// Use this for cleanup each unit test run
	public override void TearDown () {
	}
	
	[SharpUnit.Test]
	public void TestWithMoltenDestroyer() {
		//Arrange
		ShadowEraCard hero0 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero0);
		ShadowEraCard hero1 = new ShadowEraCard(10, CardSet.Fates, 1);
		GameModel.SetHero(hero1);
		
		GameModel.AddDeck(testCard);
		
		GameModel.EndTurn();
		
		ShadowEraCard moltenDestroyer = new ShadowEraCard(57, CardSet.Crystals, 1);
		GameModel.AddAlly(moltenDestroyer);
		
		GameModel.EndTurn();
		
		// Baseline of 30 before the cast, so the later asserts each measure one more point lost.
		Assert.AreEqual(30, hero0.curHealth);
		
		GameModel.Cast(testCard);
		testCard.SetTarget(moltenDestroyer);
		testCard.OnCast();
		
		Assert.AreEqual(29, hero0.curHealth);
		
		GameModel.EndTurn();
		
		Assert.AreEqual(28, hero0.curHealth);
	}
}
