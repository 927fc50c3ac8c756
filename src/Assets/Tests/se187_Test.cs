/*
 * Checks card 187's ability used from the item zone. The card must become side 0's only ally,
 * exhausted, with 3 attack and 5 max health, and keep 5 health with card 85 in play. With card 68
 * attached to the enemy hero, the transformed card's death must heal that hero by 2.
 */
using UnityEngine;
using SharpUnit;

public class se187_Test : TestCase {

	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 187;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUseAbility() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.AddItem(testCard);

		// OnUseAbility is called directly, so the ability cost and CanUseAbility are never
		// checked.
		testCard.OnUseAbility();
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.True(GameModel.GetAlly(0) == testCard);
		Assert.AreEqual(3, testCard.attack);
		Assert.AreEqual(5, testCard.maxHealth);
		Assert.True(testCard.isExhausted);
	}

		[Test]
	public void TestAbilityWithDeathTrap() {
		GameModel.AddItem(testCard);
		ShadowEraCard enemyItem = new ShadowEraCard(85, 1);
		GameModel.AddItem(enemyItem);
		testCard.OnUseAbility();
		Assert.AreEqual(5, testCard.curHealth);
	}

		[Test]
	public void TestAbilityWithRampage() {
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		enemyHero.Damage(10);
		ShadowEraCard rampage = new ShadowEraCard(68, 1);
		enemyHero.AttachCard(rampage);


		GameModel.AddItem(testCard);
		testCard.OnUseAbility();
		// The transform alone must leave the enemy hero unchanged; only the card's death after
		// Damage(99) and Update may change it.
		Assert.AreEqual(enemyHero.maxHealth-10, enemyHero.curHealth);
		testCard.Damage(99);
		testCard.Update(2f);
		Assert.AreEqual(0, GameModel.AlliesCount());
		Assert.AreEqual(enemyHero.maxHealth-(10-2), enemyHero.curHealth);
	}

}
