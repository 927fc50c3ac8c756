/*
 * Tests the ability lock. Heroes are set for both sides, each side gets an ally, and four
 * resources provide mana. The target can use its ability before the cast; after the attachment is
 * placed, it gains 2 attack and can no longer use its ability.
 */
using SharpUnit;

public class AbilityLockAttachment_Test : TestCase {
	private ShadowEraCard testCard;
	
	public AbilityLockAttachment_Test() {
		
	}
	
	public override void SetUp() {
		// A fresh GameModel in each SetUp keeps allies, items and graveyards from earlier tests
		// out of this one.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(111, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
		
	}
	
	[Test]
	public void SampleTest() {
		ShadowEraCard hero = new ShadowEraCard(7, 0);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(7, 1);
		GameModel.SetHero(hero2);
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		int normalAttack = target.attack;
		target.SetExhausted(false);
		ShadowEraCard notTarget = new ShadowEraCard(21, 1);
		GameModel.AddAlly(notTarget);
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.UpdateAvailableMana();
		Assert.True(target.CanUseAbility());
		
		GameModel.AddHand(testCard);
		// Cast starts the card; the target is then set by hand and OnCast is called directly to
		// finish the cast.
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		Assert.AreEqual(normalAttack+2, target.attack);
		Assert.False(target.CanUseAbility());
	}
}
