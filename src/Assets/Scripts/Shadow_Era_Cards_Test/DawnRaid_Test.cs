/*
 * SharpUnit test for card 156 of the Fates set that checks when it may be cast and how many items
 * it can target before and after a cast.
 */
using UnityEngine;
using SharpUnit;

public class DawnRaid_Test : TestCase {
	
	private ShadowEraCard testCard;
	
	public override void SetUp(){
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(156,CardSet.Fates,0);
	}
	
	public override void TearDown(){}
	
	[Test]
	public void TestAbility(){
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero(hero);
		ShadowEraCard enemyHero = new ShadowEraCard(1,1);
		GameModel.SetHero(enemyHero);
		ShadowEraCard card = new ShadowEraCard(76,0);
		ShadowEraCard card3 = new ShadowEraCard(145,1);
		ShadowEraCard card2 = new ShadowEraCard(185,0);
		// With no items CanCast is false; card 185 alone still leaves it false, while adding card
		// 76 makes it castable.
		Assert.False(testCard.CanCast());
		GameModel.AddItem(card2);
		Assert.False(testCard.CanCast());
		GameModel.AddItem(card);
		Assert.True(testCard.CanCast());
		GameModel.AddItem(card3);
		Assert.True(testCard.CanCast());
		Assert.AreEqual(3,GameModel.ItemsCount()+GameModel.EnemyItemsCount());
		// Card 185 is not among the targets, so two of the three items qualify.
		Assert.AreEqual(2,testCard.GetTargets().Count);
		testCard.SetTarget(card3);
		testCard.OnCast();
		// After the cast one target remains and the item total drops from 3 to 2.
		Assert.AreEqual(1,testCard.GetTargets().Count);
		Assert.AreEqual(2,GameModel.ItemsCount()+GameModel.EnemyItemsCount());
	}
}
