/*
 * SharpUnit test class that gives each test a fresh GameModel with card 47 of the Fates set in
 * hand as the card under test.
 */
using UnityEngine;
using SharpUnit;

public class RavagerZealot_Test : TestCase {
	
	ShadowEraCard testCard;
	
	public RavagerZealot_Test () {}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(47, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown ()
	{}
	
	[Test] public void TestAbility ()
	{

	}
}
