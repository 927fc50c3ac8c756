/*
 * SharpUnit test that casts Fates card 100 for side 0 and checks Crystals card 99 against another
 * card, then against the test card. It then checks hero 1's health after an EndTurn, and again
 * after the test card attacks once side 1 has item 168.
 */
using UnityEngine;
using SharpUnit;

public class sf100_Test : SharpUnit.TestCase {
	ShadowEraCard testCard = null;
	public sf100_Test () {
	}
	
	// Use this for one-time setup each unit test
	public override void SetUp () {
		// A new GameModel per test keeps hands and heroes from other tests out.
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(100, CardSet.Fates, 0); 
		GameModel.AddHand(testCard);
	}
	
	// Use this for cleanup each unit test run
	public override void TearDown () {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		//Arrange
		ShadowEraCard hero0 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero0);
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		GameModel.Cast(testCard);
		
		ShadowEraCard test = new ShadowEraCard(7, CardSet.Prophecies, 1);
		ShadowEraCard ratFink = new ShadowEraCard(99, CardSet.Crystals, 0);
		GameModel.AddHand(ratFink);
		ratFink.SetTarget(test);
		ratFink.OnCast();
		// Card 99 cast by side 0 on Prophecies card 7 leaves it at 1 health.
		Assert.AreEqual(1, test.curHealth);
		
		ShadowEraCard ratFink2 = new ShadowEraCard(99, CardSet.Crystals, 1);
		GameModel.EndTurn();
		GameModel.AddHand(ratFink2);
		ratFink2.SetTarget(testCard);
		ratFink2.OnCast();
		// The side 1 copy of card 99 takes 3 off the test card's max health.
		Assert.AreEqual(testCard.maxHealth - 3, testCard.curHealth);
		
		GameModel.EndTurn();
		
		//Assert
		Assert.AreEqual(29, hero1.curHealth);
		
		GameModel.AddItem(new ShadowEraCard(168, 1));
		// With item 168 in play, the attack takes hero 1 from 29 to 28.
		GameModel.Attack(testCard, hero1);
		Assert.AreEqual(28, hero1.curHealth);	
	}
}
