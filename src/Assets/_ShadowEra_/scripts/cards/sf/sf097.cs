/*
 * SharpUnit test that casts Fates card 97 for side 1 on side 1's ally 21 and checks hero 1's
 * health and the ally's attack and health. Side 0 then casts card 126 on the same ally, and the
 * test checks that hero 1 ends at 26.
 */
using UnityEngine;
using SharpUnit;

public class sf097_Test : SharpUnit.TestCase {
	ShadowEraCard testCard;
	public sf097_Test () {
	}
	
	// Use this for one-time setup each unit test
	public override void SetUp () {
		// Each test gets a new static GameModel so state from earlier tests is not carried over.
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(97, CardSet.Fates, 1); 
	}
	
	// Use this for cleanup each unit test run
	public override void TearDown () {
	}
	
	[SharpUnit.Test]
	public void TestWithMindControl() {
		//Arrange
		ShadowEraCard hero0 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero0);
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		
		GameModel.AddDeck(testCard);
		// EndTurn runs before side 1's ally and the test card are put in play and hand.
		GameModel.EndTurn();
		
		ShadowEraCard bitterHeadsman = new ShadowEraCard(21, 1);
		GameModel.AddAlly(bitterHeadsman);
		GameModel.AddHand(testCard);
		
		testCard.SetTarget(bitterHeadsman);
		testCard.OnCast();
    	// Hero 1 stays at 30 both right after the cast and after the following EndTurn.
    	Assert.AreEqual(30, hero1.curHealth);
		Assert.AreEqual(4, bitterHeadsman.attack);
		Assert.AreEqual(5, bitterHeadsman.curHealth);
		
		GameModel.EndTurn();
		Assert.AreEqual(30, hero1.curHealth);
		
		//mindControl and retest
		ShadowEraCard mindControl = new ShadowEraCard(126, 0);
		GameModel.AddHand(mindControl);
		
		mindControl.SetTarget(bitterHeadsman);
		mindControl.OnCast();
		// Hero 1 is updated by 20 before its health is checked for the drop from 30 to 26.
		hero1.Update(20f);
		
		Assert.AreEqual(26, hero1.curHealth);
	}
}
