/*
 * Tests the artifact: a friendly ally gets +1 attack and +1 health once it is cast, and its
 * ability sends a matching enemy item to the graveyard.
 */
using SharpUnit;

public class ArtifactAllyBoost_Test : TestCase {
	private ShadowEraCard testCard;
	
	public ArtifactAllyBoost_Test() {
		
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(107, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
		
	}
	
	[Test]
	public void TestIncreaseAttackAndHealth() {
		ShadowEraCard target = new ShadowEraCard(29, 0);
		GameModel.AddAlly(target);
		int normalAttack = target.attack;
		int normalHealth = target.curHealth;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(normalAttack+1, target.attack);
		Assert.AreEqual(normalHealth+1, target.curHealth);
	}
	
	[Test]
	public void TestAbility() {
		ShadowEraCard target = new ShadowEraCard(116, 1);
		GameModel.AddItem(target);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// The second Cast is made on the artifact already in play and starts its ability;
		// SetTarget and OnUseAbility then finish it.
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnUseAbility();
		GameModel.Update(10f);
		Assert.True(GameModel.GraveyardContains(target));
	}
}
