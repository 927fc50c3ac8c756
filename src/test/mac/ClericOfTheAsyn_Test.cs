/*
 * SharpUnit tests for card 42 of the Fates set. SetUp gives each test a fresh GameModel with that
 * card in hand. TestAbility destroys a targeted item and expects 3 attack and 4 health to become 4
 * and 5. TestNotTriggered destroys an untargeted item through combat and expects no change.
 */
using UnityEngine;
using SharpUnit;

public class ClericOfTheAsyn_Test : TestCase {

	ShadowEraCard testCard;

	public ClericOfTheAsyn_Test () {}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(42, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown ()
	{}
	
	[Test] public void TestAbility ()
	{
		GameModel.Cast(testCard);

		Assert.AreEqual(3, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);

		ShadowEraCard c = new ShadowEraCard(159);
		GameModel.AddHand(c);

		ShadowEraCard d = new ShadowEraCard(200);
		GameModel.AddItem(d);

		GameModel.Cast(c);
		// Item d is targeted before OnCast, which is what the card under test records.
		c.SetTarget(d);
		c.OnCast();

		Assert.True(GameModel.GraveyardContains(d));

		Assert.AreEqual(4, testCard.attack);
		Assert.AreEqual(5, testCard.curHealth);
	}

	[Test] public void TestNotTriggered ()
	{
		ShadowEraCard heroOne = new ShadowEraCard(1);
		GameModel.SetHero(heroOne);

		ShadowEraCard heroTwo = new ShadowEraCard(1, 1);
		GameModel.SetHero(heroTwo);

		GameModel.Cast(testCard);

		Assert.AreEqual(3, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);

		ShadowEraCard d = new ShadowEraCard(200);
		GameModel.AddItem(d);

		// Durability 1 lets the hero attack send the item to the graveyard without it ever being
		// targeted.
		d.durability = 1;

		GameModel.Attack(heroOne, heroTwo);

		Assert.True(GameModel.GraveyardContains(d));

		Assert.AreEqual(3, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);
	}
}
