/*
 * Unit tests for card 53 on a fresh GameModel. The ability is called directly after SetTarget and
 * is asserted to take 2 health from a 3-health and from an 8-health enemy ally. A hand copy
 * becomes uncastable once a copy is an ally, and using the ability after Cast leaves available
 * mana at 2.
 */
using UnityEngine;


public class se053_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	// Actually called before each test since its a test case
	public override void SetUp() {
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	// Actually called after each test since its a test case
	public override void TearDown() {
	}

	/** GLOBALS **/
	static int CARD_NUMBER = 53;

	/** TESTS **/
	[SharpUnit.Test]
	public void TestSetup() {
		// Check card setup
		SharpUnit.Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[SharpUnit.Test]
	public void TestUseAbilityLowHP() {
		//setup
		ShadowEraCard enemyTestCard = new ShadowEraCard (26, 1);
		GameModel.AddAlly (enemyTestCard);

		SharpUnit.Assert.AreEqual (3, enemyTestCard.curHealth);

		GameModel.AddAlly(testCard);
		testCard.SetTarget (enemyTestCard);
		// The ability is triggered without Cast, and SetTarget supplies the single target.
		testCard.OnUseAbility ();

		SharpUnit.Assert.AreEqual (1, enemyTestCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestUseAbilityHighHP() {
		//setup
		ShadowEraCard enemyTestCard = new ShadowEraCard (40, 1);
		GameModel.AddAlly (enemyTestCard);

		SharpUnit.Assert.AreEqual (8, enemyTestCard.curHealth);

		GameModel.AddAlly(testCard);
		testCard.SetTarget (enemyTestCard);
		testCard.OnUseAbility ();

		// Unlike the low-HP case, the target is advanced by 2f before its health is read.
		enemyTestCard.Update(2f);

		SharpUnit.Assert.AreEqual (6, enemyTestCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestUniqueAlly() {
		// setup
		ShadowEraCard testCard1 = new ShadowEraCard (53, 0);

		GameModel.AddHand (testCard1);
		SharpUnit.Assert.True (testCard1.CanCast ());

		GameModel.AddAlly (testCard);

		// The same hand copy that passed CanCast before must now fail, only because testCard
		// joined the allies.
		SharpUnit.Assert.False (testCard1.CanCast ());
	}


	[SharpUnit.Test]
	public void TestUseAbility() {
		// setup
		GameModel.AddAlly(testCard);
		testCard.SetExhausted (false);

		ShadowEraCard target = new ShadowEraCard(21, 1);
		GameModel.AddAlly (target);

		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.UpdateAvailableMana ();

		SharpUnit.Assert.AreEqual (2, GameModel.availableMana);

		// actions
		GameModel.Cast (testCard);
		testCard.SetTarget (target); // pick a target

		testCard.OnUseAbility ();
		// Both Cast and the ability are expected to leave the two resources' mana untouched, and
		// the target takes exactly 2.
		SharpUnit.Assert.AreEqual (2, GameModel.availableMana);
		SharpUnit.Assert.AreEqual (target.maxHealth - 2, target.curHealth);
	}
}
