/*
 * Tests the support: one ally can still attack after it is cast while the other is blocked, and
 * after four EndTurn calls the card is in the graveyard.
 */
using SharpUnit;

public class TimedAttackLockSupport_Test : TestCase {
	private ShadowEraCard testCard;
	
	public TimedAttackLockSupport_Test() {
		
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(108, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
		
	}
	
	[Test]
	public void TestCantAttack() {
		ShadowEraCard check = new ShadowEraCard(21, 1);
		GameModel.AddAlly(check);
		check.SetExhausted(false);
		ShadowEraCard noCheck = new ShadowEraCard(40, 1);
		GameModel.AddAlly(noCheck);
		noCheck.SetExhausted(false);
		Assert.True(check.CanAttack());
		Assert.True(noCheck.CanAttack());
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.True(check.CanAttack());
		// Only noCheck is blocked, so it is the one that falls under the castCost-5 rule in
		// CanAttack.
		Assert.False(noCheck.CanAttack());
	}
	
	[Test]
	public void TestRemoveAfterTwoTurn() {
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Four turn ends pass before the check; turnCounter reaching 2 in OnTurnStart is what
		// should move the card.
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.True(GameModel.GraveyardContains(testCard));
	}
}
