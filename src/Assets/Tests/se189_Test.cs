/*
 * Checks card 189's ability against a side-1 ally. The first Cast puts it in the items and the
 * second enters target selection. The ability must spend 1 shadow energy, deal 1 damage and set
 * the target on fire, which costs 1 more health at EndTurn. Against Prophecies card 28, fire and
 * the energy cost still apply, but health never drops.
 */
using UnityEngine;
using SharpUnit;

public class se189_Test : TestCase {

	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 189;
	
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
	public void TestOnUseAbility() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);
		myHero.shadowEnergy = 10;
		ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyCard);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.ItemsCount());
		Assert.True(GameModel.ItemsContains(testCard));

		// Casting a card already in the items starts its ability, as the target game state
		// asserted next shows.
		GameModel.Cast(testCard);
		Assert.True(GameModel.CurGameState() == GameState.GameStateType.target);
		testCard.SetTarget(enemyCard);
		testCard.OnUseAbility();
		Assert.AreEqual(9, myHero.shadowEnergy);
		Assert.AreEqual(enemyCard.maxHealth-1, enemyCard.curHealth);
		Assert.True(enemyCard.isOnFire);

		GameModel.EndTurn();
		Assert.AreEqual(enemyCard.maxHealth-2, enemyCard.curHealth);
	}

	[Test]
	public void TestWithFurrionTerror() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);
		myHero.shadowEnergy = 10;
		ShadowEraCard enemyCard = new ShadowEraCard(28, CardSet.Prophecies, 1);
		GameModel.AddAlly(enemyCard);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(enemyCard);
		testCard.OnUseAbility();
		Assert.AreEqual(9, myHero.shadowEnergy);
		// Unlike card 21, this target must keep full health both after the ability and after
		// EndTurn.
		Assert.AreEqual(enemyCard.maxHealth, enemyCard.curHealth);
		Assert.True(enemyCard.isOnFire);

		GameModel.EndTurn();
		Assert.AreEqual(enemyCard.maxHealth, enemyCard.curHealth);
	}


}
