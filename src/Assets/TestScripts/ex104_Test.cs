/*
 * Tests card 104 on an attachment carried by a side 1 ally. Casting it on the attachment should
 * put the attachment in hand and take 1 health from the ally. With seven other cards already added
 * to hand, the attachment should not be offered as a target.
 */
using SharpUnit;
using System;

public class ex104_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex104_Test(){
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(104, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestRemoveAttachment(){
		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);
		int allyHealthOrig = ally.curHealth;
		
		ShadowEraCard attachment = new ShadowEraCard(66, 1);
		ally.AttachCard(attachment);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(attachment);
		testCard.OnCast();
		GameModel.Update(10);
		
		Assert.True(GameModel.HandContains(attachment));
		Assert.AreEqual(allyHealthOrig-1, ally.curHealth);
	}
	
	[Test]
	public void TestWithFullHand(){
		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);
		
		ShadowEraCard attachment = new ShadowEraCard(66, 1);
		ally.AttachCard(attachment);
		
		// The seven added cards fill the hand before the target list is read.
		GameModel.AddHand(new ShadowEraCard(21, 1));
		GameModel.AddHand(new ShadowEraCard(21, 1));
		GameModel.AddHand(new ShadowEraCard(21, 1));
		GameModel.AddHand(new ShadowEraCard(21, 1));
		GameModel.AddHand(new ShadowEraCard(21, 1));
		GameModel.AddHand(new ShadowEraCard(21, 1));
		GameModel.AddHand(new ShadowEraCard(21, 1));
		
		GameModel.AddHand(testCard);
		
		Assert.False(testCard.GetTargets().Contains(attachment));
	}
}
