/*
 * Gives each test a new game model with Prophecies card 155 in hand; the ability test body is
 * empty.
 */
using UnityEngine;
using SharpUnit;

public class ex155_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(155, CardSet.Prophecies, 0);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown()
	{

	}
	
	[Test]
	public void TestAbility()
	{
	}	
}
