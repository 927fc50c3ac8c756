/*
 * Tests a Fates card numbered 21 cast from hand, then checks its attack and the attack targets of
 * another ally.
 */
using UnityEngine;

using SharpUnit;

public class sf021_Test : TestCase {
	ShadowEraCard testCard;
	
	public sf021_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(21, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestAbility() {
		ShadowEraCard testCard2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(testCard2);
		testCard2.SetExhausted(false);
		
		ShadowEraCard testCard3 = new ShadowEraCard(21, 0);
		GameModel.AddHand(testCard3);
		
		GameModel.Cast(testCard);
		int beforeAttack = testCard.attack;
		GameModel.Cast(testCard3);
		
		// Casting testCard3 after testCard must raise testCard's attack by exactly one.
		Assert.AreEqual(beforeAttack+1, testCard.attack);
		
		GameModel.EndTurn();
		
		Assert.AreEqual(1, GameModel.GetAttackTargets(testCard2, false).Count);
		
		// After testCard3 is damaged and updated, one enemy ally must remain and testCard2 must
		// still have exactly one attack target.
		testCard3.Damage();
		testCard3.Update(5);
		
		Assert.AreEqual(1, GameModel.EnemyAlliesCount());
		Assert.AreEqual(1, GameModel.GetAttackTargets(testCard2, false).Count);
	}
}
