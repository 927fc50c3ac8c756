/*
 * Tests that casting card 127 leaves the number of resources where it was. The test puts seven
 * resources in place and checks that the count is 7 before and after OnCast.
 */
using UnityEngine;
using SharpUnit;

public class se127_Test:TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 127;
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER,0);
	}
	
	public override void TearDown ()
	{
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER,testCard.cardNumber);
	}

	[Test]
	public void TestOnCard()
	{
		GameModel.AddHand(testCard);
		GameModel.AddResource(new ShadowEraCard(21,0));
		GameModel.AddResource(new ShadowEraCard(21,0));
		GameModel.AddResource(new ShadowEraCard(21,0));
		GameModel.AddResource(new ShadowEraCard(21,0));
		GameModel.AddResource(new ShadowEraCard(21,0));
		GameModel.AddResource(new ShadowEraCard(21,0));
		GameModel.AddResource(new ShadowEraCard(21,0));
		// The count before the cast is checked so the final check measures only the effect of the
		// cast.
		Assert.AreEqual(7,GameModel.ResourcesCount());
		testCard.OnCast();
		Assert.AreEqual(7,GameModel.ResourcesCount());
	}
}
