/*
 * Unit tests for Fates card 115. SetUp builds a fresh GameModel and the card for side 0.
 * ConvertToAlly puts the card in play as an item, destroys a friendly ally and, after the model
 * updates, expects the card among the allies and not exhausted.
 */
using UnityEngine;
using SharpUnit;

public class sf115_Test : TestCase
{
	private static int CARD_NUMBER = 115;
	
	ShadowEraCard testCard;
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard (CARD_NUMBER, CardSet.Fates, 0);
	}

	public override void TearDown ()
	{
		
	}
	
	[Test]
	public void TestSetup ()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void ConvertToAlly ()
	{
		ShadowEraCard allyBorder = new ShadowEraCard (1, 0);
		GameModel.SetHero (allyBorder);
		
		allyBorder.curHealth = 20;
		allyBorder.attack = 4;
		
		GameModel.AddItem (testCard);
		
		ShadowEraCard allyBorder2 = new ShadowEraCard (1, 1);
		
		GameModel.SetHero (allyBorder2);
		
		ShadowEraCard ally = new ShadowEraCard (49, 0);
		GameModel.AddAlly (ally);
		
		ally.Damage (99);
	
		GameModel.Update (10);
	
		Assert.True (GameModel.AlliesContains (testCard));
		Assert.False (testCard.isExhausted);
	}
}
