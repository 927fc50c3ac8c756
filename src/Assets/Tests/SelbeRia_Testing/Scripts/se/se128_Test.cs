using UnityEngine;
using SharpUnit;

public class se128_Test:TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 128;
	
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
	public void TestOnCast()
	{	
		GameModel.AddAlly(new ShadowEraCard(21,0));
		GameModel.AddAlly(new ShadowEraCard(21,0));
		GameModel.AddAlly(new ShadowEraCard(21,0));
		GameModel.AddAlly(new ShadowEraCard(21,0));
		
		//Buff first ally before card
		ShadowEraCard iom2014_3 = new ShadowEraCard(129,0);
		iom2014_3.SetTarget(GameModel.GetAlly(0));
		iom2014_3.OnCast();
		
		GameModel.GetAlly(0).Update(2f);
		
		//Damage allies before card
		GameModel.GetAlly(1).Damage(1);
		GameModel.GetAlly(3).Damage(2);
		
		//Play card
		GameModel.AddHand(testCard);
		GameModel.Cast (testCard);
		
			
		//Check health
		Assert.AreEqual(1,GameModel.GetAlly(0).curHealth);
		Assert.AreEqual(1,GameModel.GetAlly(1).curHealth);
		Assert.AreEqual(1,GameModel.GetAlly(2).curHealth);
		Assert.AreEqual(1,GameModel.GetAlly(3).curHealth);
		
		//Make sure stat is applied to later buffs too
		iom2014_3.SetTarget(GameModel.GetAlly(1));
		iom2014_3.OnCast();
		GameModel.GetAlly(1).Update(2f);
		Assert.AreEqual(1,GameModel.GetAlly(1).curHealth);
	}
	
	[Test]
	public void TestShardWithSparks()
	{
		ShadowEraCard eot4_124 = new ShadowEraCard(124,0);
		GameModel.AddAlly(eot4_124);
		
		Assert.AreEqual(1,eot4_124.attack);
		Assert.AreEqual(1,eot4_124.curHealth);
		
		ShadowEraCard koa2015_31 = new ShadowEraCard(124,0);
		GameModel.AddAlly(koa2015_31);
		
		Assert.AreEqual(2,eot4_124.attack);
		Assert.AreEqual(2,eot4_124.curHealth);
		Assert.AreEqual(2,koa2015_31.attack);
		Assert.AreEqual(2,koa2015_31.curHealth);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(5f);
		
		Assert.AreEqual(4,eot4_124.attack);
		Assert.AreEqual(1,eot4_124.curHealth);
		Assert.AreEqual(4,koa2015_31.attack);
		Assert.AreEqual(1,koa2015_31.curHealth);
		
		ShadowEraCard eot4_124b = new ShadowEraCard(124,0);
		GameModel.AddAlly(eot4_124b);
		
		Assert.AreEqual(5,eot4_124.attack);
		Assert.AreEqual(1,eot4_124.curHealth);
		Assert.AreEqual(5,koa2015_31.attack);
		Assert.AreEqual(1,koa2015_31.curHealth);
		Assert.AreEqual(5,eot4_124b.attack);
		Assert.AreEqual(1,eot4_124b.curHealth);
		
		eot4_124b.Damage(99);
		GameModel.Update(2f);
		
		Assert.AreEqual(4,eot4_124.attack);
		Assert.AreEqual(1,eot4_124.curHealth);
		Assert.AreEqual(4,koa2015_31.attack);
		Assert.AreEqual(1,koa2015_31.curHealth);
		
		testCard.Damage(99);
		GameModel.Update(5f);
		
		Assert.AreEqual(2,eot4_124.attack);
		Assert.AreEqual(2,eot4_124.curHealth);
		Assert.AreEqual(2,koa2015_31.attack);
		Assert.AreEqual(2,koa2015_31.curHealth);
	}
	
	[Test]
	public void TestWithBadWolf()
	{
		ShadowEraCard tkam2016_49 = new ShadowEraCard(49,0);
		GameModel.AddHand(tkam2016_49);
		GameModel.Cast(tkam2016_49);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(1,tkam2016_49.curHealth);
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(1,tkam2016_49.curHealth);
	}
	
	[Test]
	public void TestWithRampantKrygon()
	{
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		ShadowEraCard c = new ShadowEraCard(21,0);
		GameModel.AddAlly(c);
		Assert.AreEqual(1,c.curHealth);
		
		ShadowEraCard tftc_46 = new ShadowEraCard(46,CardSet.Fates,0);
		GameModel.AddAlly(tftc_46);
		GameModel.Cast(tftc_46);
		tftc_46.SetTarget(c);
		tftc_46.OnUseAbility();
		Assert.True(GameModel.AlliesContains(c));
		
		Assert.AreEqual(1,c.curHealth);
	}
	
	[Test]
	public void TestWithReactory()
	{
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		ShadowEraCard iomBonusA = new ShadowEraCard(128,CardSet.Fates,0);
		GameModel.AddDeck (iomBonusA);
		Assert.AreEqual(1,GameModel.DeckCount());
		
		ShadowEraCard iomBonusC = new ShadowEraCard(130,CardSet.Prophecies,0);
		GameModel.AddHand(iomBonusC);
		GameModel.Cast(iomBonusC);
		
		GameModel.Cast(iomBonusC);
		Assert.AreEqual(0,GameModel.DeckCount());
		Assert.True(GameModel.AlliesContains(iomBonusA));
	}
}
