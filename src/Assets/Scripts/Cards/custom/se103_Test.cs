/*
 * Tests card 103 as a weapon for side 0's hero. Cast from the hand with 5 mana, it is equipped
 * with 1 attack and 4 durability. Each hero attack spends 1 durability, and the weapon goes to the
 * graveyard when its last point is used. The second test attacks ally 52 and expects the hero to
 * stay at 30 health with the defender in the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class se103_Test : TestCase {
	private ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 103;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown() {
	}
	
	/**
	 Test that this card defaults correctly
	 **/
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TargetAttackedByWeapon() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);

		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		
		ShadowEraCard ally2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally2);
		
		Assert.AreEqual(true, ally2.CanDefend());

		Assert.Null (GameModel.GetWeapon(hero1));

		GameModel.availableMana = 5;

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		// The weapon found for hero1 is compared by gameObject, not by card reference.
		Assert.AreEqual(testCard.gameObject, GameModel.GetWeapon(hero1).gameObject);

		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(4, testCard.durability);

		GameModel.Attack(hero1, ally2);

		Assert.AreEqual(3, testCard.durability);

		// One weapon attack leaves ally2 at 3 health.
		Assert.AreEqual(3, ally2.curHealth);

		Assert.True(GameModel.CheckHasAmbush(testCard));

		// Durability is forced to 1 so the next attack uses it up. The weapon is then the only
		// card in the graveyard.
		testCard.durability = 1;

		GameModel.Attack(hero1, ally2);

		Assert.AreEqual(1, GameModel.GraveyardCount());
	}

	[Test]
	public void AttackingDarkFlayer() {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);

		ShadowEraCard darkFlayer = new ShadowEraCard(52, 1);
		GameModel.AddAlly(darkFlayer);
		
		Assert.AreEqual(true, darkFlayer.CanDefend());
		
		Assert.Null (GameModel.GetWeapon(hero1));
		
		GameModel.availableMana = 5;

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(testCard.gameObject, GameModel.GetWeapon(hero1).gameObject);
		
		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(4, testCard.durability);

		GameModel.Attack(hero1, darkFlayer);

		Assert.AreEqual(3, testCard.durability);
		
		// Advances 5 seconds before the hero's health and the graveyard are checked.
		darkFlayer.Update(5);

		Assert.AreEqual(30, hero1.curHealth);
		Assert.True(GameModel.GraveyardContains(darkFlayer));
	}
}
