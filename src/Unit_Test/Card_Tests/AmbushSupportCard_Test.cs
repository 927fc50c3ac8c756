/*
 * Checks that the support gives the friendly ally +1 attack, that the ally keeps full health after
 * attacking the enemy ally, and that after EndTurn the card is in the graveyard and the bonus is
 * gone. The highlighted count is 1 both before and after the cast.
 */
using System;
using SharpUnit;

public class AmbushSupportCard_Test : TestCase {
	private ShadowEraCard testCard;
	
	public AmbushSupportCard_Test() {
		
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(113, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
		
	}
	
	[Test]
	public void TestAbility() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		ShadowEraCard target = new ShadowEraCard(26, 0);
		GameModel.AddAlly(target);
		int normalAttack = target.attack;
		target.SetExhausted(false);
		ShadowEraCard check = new ShadowEraCard(29, 1);
		GameModel.AddAlly(check);
		
		GameModel.GetActionReadyCards();
		Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.GetActionReadyCards();
		Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count);
		
		Assert.AreEqual(normalAttack+1, target.attack);
		GameModel.Attack(target, check);
		// Full health after the attack is the ambush effect the card grants.
		Assert.AreEqual(target.maxHealth, target.curHealth);
		GameModel.EndTurn();
		Assert.True(GameModel.GraveyardContains(testCard));
		// Attack back at its normal value shows the dying flag took effect before the card left
		// play.
		Assert.AreEqual(normalAttack, target.attack);
	}
}
