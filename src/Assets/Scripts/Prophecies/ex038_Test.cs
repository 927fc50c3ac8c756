/*
 * Tests card 38 of the Prophecies set, whose behaviour matches CopyCountBuffCard: copies raise
 * each other's attack and health.
 */
using UnityEngine;
using SharpUnit;

public class ex038_Test : SharpUnit.TestCase {
	private ShadowEraCard testCard;

	public ex038_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(38, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
	}

	[SharpUnit.Test]
	public void TestIncreaseAttackAndHealth() {
		GameModel.AddAlly(testCard);

		// A lone copy keeps its base 1/4. A second copy makes both 2/5.
		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);
		
		ShadowEraCard testCard2 = new ShadowEraCard(38, CardSet.Prophecies, 0);
		GameModel.AddAlly(testCard2);

		Assert.AreEqual(2, testCard.attack);
		Assert.AreEqual(5, testCard.curHealth);
		Assert.AreEqual(2, testCard2.attack);
		Assert.AreEqual(5, testCard2.curHealth);

		// Five damage kills the 5-health copy. After Update removes it, the survivor drops back to
		// 1/4.
		testCard.Damage(5);
		testCard.Update(5);

		Assert.AreEqual(1, testCard2.attack);
		Assert.AreEqual(4, testCard2.curHealth);
	}

	[SharpUnit.Test]
	public void TestWithDeathTrap() {							// ps162 - 56. Death Trap - Destroy an ally when cast.
		// Card 85, an item on side 1, destroys the second copy as it enters, so the first copy
		// must not keep any bonus.
		GameModel.AddAlly(testCard);

		ShadowEraCard deathTrap = new ShadowEraCard(85, 1);
		GameModel.AddItem(deathTrap);

		ShadowEraCard testCard2 = new ShadowEraCard(38, CardSet.Prophecies, 0);
		GameModel.AddAlly(testCard2);

		testCard2.Update(5);
		Assert.True(GameModel.GraveyardContains(testCard2));
		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);
	}
}
