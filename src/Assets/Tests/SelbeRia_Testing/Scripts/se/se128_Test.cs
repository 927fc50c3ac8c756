/*
 * Tests card 128 against a fresh GameModel. TestOnCast checks that four allies with mixed buffs
 * and damage all end at 1 health, and that a later buff does not lift that. TestShardWithSparks
 * traces attack and health for card 124 allies as others join, die, or the tested card is
 * destroyed. Other tests check that health stays at 1 over turns and through another card's
 * ability, and that card 130 from the Prophecies set can move card 128 from the Fates set from the
 * deck to the allies with the tested card in play.
 */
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
		ShadowEraCard lifeInfusion = new ShadowEraCard(129,0);
		lifeInfusion.SetTarget(GameModel.GetAlly(0));
		lifeInfusion.OnCast();
		
		// Updating the buffed ally lets card 129's buff apply to it before the tested card is
		// cast.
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
		lifeInfusion.SetTarget(GameModel.GetAlly(1));
		lifeInfusion.OnCast();
		GameModel.GetAlly(1).Update(2f);
		Assert.AreEqual(1,GameModel.GetAlly(1).curHealth);
	}
	
	[Test]
	public void TestShardWithSparks()
	{
		ShadowEraCard spark = new ShadowEraCard(124,0);
		GameModel.AddAlly(spark);
		
		// With one card 124 ally, it is 1/1. With two, each is 2/2, so the stats follow how many
		// of them are in play.
		Assert.AreEqual(1,spark.attack);
		Assert.AreEqual(1,spark.curHealth);
		
		ShadowEraCard spark2 = new ShadowEraCard(124,0);
		GameModel.AddAlly(spark2);
		
		Assert.AreEqual(2,spark.attack);
		Assert.AreEqual(2,spark.curHealth);
		Assert.AreEqual(2,spark2.attack);
		Assert.AreEqual(2,spark2.curHealth);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(5f);
		
		// After the cast, attack rises by 2, from 2 to 4, and health drops to 1.
		Assert.AreEqual(4,spark.attack);
		Assert.AreEqual(1,spark.curHealth);
		Assert.AreEqual(4,spark2.attack);
		Assert.AreEqual(1,spark2.curHealth);
		
		ShadowEraCard spark3 = new ShadowEraCard(124,0);
		GameModel.AddAlly(spark3);
		
		// A third ally adds 1 to the shared stat, giving 3 + 2 = 5 attack each, with health still
		// 1.
		Assert.AreEqual(5,spark.attack);
		Assert.AreEqual(1,spark.curHealth);
		Assert.AreEqual(5,spark2.attack);
		Assert.AreEqual(1,spark2.curHealth);
		Assert.AreEqual(5,spark3.attack);
		Assert.AreEqual(1,spark3.curHealth);
		
		spark3.Damage(99);
		GameModel.Update(2f);
		
		// Killing the third ally brings attack back to 2 + 2 = 4.
		Assert.AreEqual(4,spark.attack);
		Assert.AreEqual(1,spark.curHealth);
		Assert.AreEqual(4,spark2.attack);
		Assert.AreEqual(1,spark2.curHealth);
		
		testCard.Damage(99);
		GameModel.Update(5f);
		
		// Once the tested card is destroyed, the allies lose the +2 and the health of 1, and go
		// back to 2/2.
		Assert.AreEqual(2,spark.attack);
		Assert.AreEqual(2,spark.curHealth);
		Assert.AreEqual(2,spark2.attack);
		Assert.AreEqual(2,spark2.curHealth);
	}
	
	[Test]
	public void TestWithBadWolf()
	{
		ShadowEraCard badWolf = new ShadowEraCard(49,0);
		GameModel.AddHand(badWolf);
		GameModel.Cast(badWolf);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(1,badWolf.curHealth);
		// Two EndTurn calls pass one full round, and the health of 1 still holds.
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(1,badWolf.curHealth);
	}
	
	[Test]
	public void TestWithRampantKrygon()
	{
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		ShadowEraCard c = new ShadowEraCard(21,0);
		GameModel.AddAlly(c);
		Assert.AreEqual(1,c.curHealth);
		
		ShadowEraCard rampantKrygon = new ShadowEraCard(46,CardSet.Fates,0);
		GameModel.AddAlly(rampantKrygon);
		GameModel.Cast(rampantKrygon);
		rampantKrygon.SetTarget(c);
		rampantKrygon.OnUseAbility();
		// The ally must still be in play, and still at 1 health, after the ability.
		Assert.True(GameModel.AlliesContains(c));
		
		Assert.AreEqual(1,c.curHealth);
	}
	
	[Test]
	public void TestWithReactory()
	{
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		ShadowEraCard reactory = new ShadowEraCard(128,CardSet.Fates,0);
		GameModel.AddDeck (reactory);
		Assert.AreEqual(1,GameModel.DeckCount());
		
		ShadowEraCard scytheOfFate = new ShadowEraCard(130,CardSet.Prophecies,0);
		GameModel.AddHand(scytheOfFate);
		GameModel.Cast(scytheOfFate);
		
		// Card 130 is cast a second time before the deck is checked. The test then expects an
		// empty deck and card 128 in the allies.
		GameModel.Cast(scytheOfFate);
		Assert.AreEqual(0,GameModel.DeckCount());
		Assert.True(GameModel.AlliesContains(reactory));
	}
}
