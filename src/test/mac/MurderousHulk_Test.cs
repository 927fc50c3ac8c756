/*
 * SharpUnit test class that gives each test a fresh GameModel with card 51 of the Fates set in
 * hand as the card under test.
 */
using UnityEngine;
using SharpUnit;

public class MurderousHulk_Test : TestCase {
	
	ShadowEraCard testCard;
	
	public MurderousHulk_Test () {}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(51, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown ()
	{}
	
	[Test] public void TestAbility ()
	{

	}
}
