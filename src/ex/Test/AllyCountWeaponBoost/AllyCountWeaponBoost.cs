using UnityEngine;
using SharpUnit;

public class AllyCountWeaponBoost_Test : TestCase {
	const float TIME = 5f;
	ShadowEraCard testCard;
	//Test setup, this runs at the start of every test, make sure to call orignal functions where necessary.
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(85, CardSet.Prophecies);
	}
	//Test shut down, this runs at the end of every test, make sure to call original functions where necessary.
	public override void TearDown() {

	}
	[Test]
	public void TestAdd1Attack() {
		ShadowEraCard hero = new ShadowEraCard(17);
		GameModel.SetHero(hero);
		ShadowEraCard ally = new ShadowEraCard(21);
		GameModel.AddAlly(ally);
		ShadowEraCard ally2 = new ShadowEraCard(21);
		GameModel.AddAlly(ally2);
		ShadowEraCard weapon = new ShadowEraCard(115);
		GameModel.AddHand(weapon);
		// With only two allies, below the threshold of three, attack stays at 1.
		GameModel.Cast(weapon);
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(TIME);
		Assert.AreEqual(1,weapon.attack);
		ShadowEraCard ally3 = new ShadowEraCard(21);
		// A third ally reaches the threshold: 1 + 1 = 2.
		GameModel.AddAlly(ally3);
		Assert.AreEqual(2,weapon.attack);
		// After it dies the count is back to 2 and the bonus is gone.
		ally3.Damage(99);
		ally3.Update (TIME);
		Assert.True(GameModel.GraveyardContains(ally3));
		Assert.AreEqual(2,GameModel.AlliesCount());
		Assert.AreEqual(1,weapon.attack);
	}
}
