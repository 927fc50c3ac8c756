/*
 * Tests card 97 against attachments on a single ally, card2. Shard raises card2 by 2 attack, and
 * print, cast from side 1, cuts it to 0. Casting the tested card then puts one card on the hero
 * and lifts card2 to its original attack plus 4 while both attachments stay. A second ally sends
 * card2 back to 0 attack, and destroying that ally restores the plus 4.
 */
using SharpUnit;
using System;

public class ex097_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex097_Test(){
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(97, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestUse(){
		ShadowEraCard hero = new ShadowEraCard(1);
		ShadowEraCard card2 = new ShadowEraCard(22);
		GameModel.SetHero(hero);
		GameModel.AddAlly(card2);
		
		int card2AttackOrig = card2.attack;
		
		ShadowEraCard shard = new ShadowEraCard(154);
		GameModel.AddHand(shard);
		GameModel.Cast(shard);
		shard.SetTarget(card2);
		shard.OnCast();
		
		Assert.AreEqual(card2AttackOrig+2, card2.attack);

		GameModel.SetCurSide(1);
		ShadowEraCard print = new ShadowEraCard(67, 1);
		GameModel.AddHand(print);
		GameModel.Cast(print);
		print.SetTarget(card2);
		print.OnCast();
		
		Assert.AreEqual(0, card2.attack);
		
		GameModel.SetCurSide(0);
		Assert.AreEqual(1, GameModel.AlliesCount());
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(2, card2.attachedCards.Count);
		Assert.AreEqual(1, hero.attachedCards.Count);
		Assert.AreEqual(card2AttackOrig+4, card2.attack);

		ShadowEraCard morbidAcolyte = new ShadowEraCard(21);
		GameModel.AddHand(morbidAcolyte);
		GameModel.Cast(morbidAcolyte);
		
		Assert.AreEqual(2, card2.attachedCards.Count);
		Assert.AreEqual(0, card2.attack);
		
		morbidAcolyte.Damage(99);
		morbidAcolyte.Update(5);
		
		Assert.AreEqual(2, card2.attachedCards.Count);
		Assert.AreEqual(card2AttackOrig+4, card2.attack);
	}
}
