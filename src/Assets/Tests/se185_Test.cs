/*
 * Checks the 3 heal of card 185 held by side 0, with the hero 10 below full in each test. A hero
 * attack that kills a pre-damaged side-1 ally must end at 23 health. The other tests pin exact
 * health after card 126 is cast on a side-0 ally and after side 1 attacks the hero.
 */
using UnityEngine;
using SharpUnit;

public class se185_Test : TestCase {

	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 185;
	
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
	public void TestSpeacialCase() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		myHero.Damage(10);
		GameModel.SetHero(myHero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.AddAlly(new ShadowEraCard(21, 1));
		GameModel.GetEnemyAlly(0).Damage(3);
		GameModel.AddItem(testCard);
		testCard.durability = 1;

		// The ally's 3 earlier damage helps make this hit lethal; the expected 23 counts the
		// hero's 10 damage and the 3 heal.
		GameModel.Attack(myHero, GameModel.GetEnemyAlly(0));
		myHero.Update(1f);
		Assert.AreEqual(23, myHero.curHealth);
	}

	[Test]
	public void TestWithMindControl() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);
		myHero.Damage(10);
		GameModel.AddItem(testCard);
		ShadowEraCard enemy = new ShadowEraCard(21,0);
		GameModel.AddAlly(enemy);
		enemy.maxHealth = 100;
		enemy.curHealth = 100;
		GameModel.EndTurn();

		ShadowEraCard mindControl = new ShadowEraCard(126, 1);
		mindControl.SetTarget(enemy);
		mindControl.OnCast();
		enemy.Update(2.0f);

		// The ally must end in the graveyard, with the hero 3 below its 10-damage level.
		Assert.True(GameModel.GraveyardContains(enemy));
		Assert.AreEqual(myHero.maxHealth-10-3, myHero.curHealth);
	}

	[Test]
	public void TestDefense() {
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		myHero.Damage(10);
		GameModel.SetHero(myHero);
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		ShadowEraCard enemyCard = new ShadowEraCard(25, 1);
		GameModel.AddAlly(enemyCard);
		GameModel.AddItem(testCard);

		GameModel.EndTurn();
		GameModel.Attack(GameModel.GetAlly(0), myHero);
		GameModel.Update(2.0f);
		// Expecting 23 minus the attacker's attack counts a 3 heal on top of the 10 damage.
		Assert.AreEqual(23-enemyCard.attack, myHero.curHealth);
	}


}
