/*
 * Gives each test a new game model with Fates card 8 as hero; the ability test body is empty.
 */
using UnityEngine;
using SharpUnit;

public class sf008_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(8, CardSet.Fates, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{

	}
	
	[Test]
	public void TestAbility()
	{
	}
}
