using UnityEngine;
using SharpUnit;

public class DestroyerAlly_Test : TestCase {
	const float TIME = 5f;
	ShadowEraCard testCard;
	//Test setup, this runs at the start of every test, make sure to call orignal functions where necessary.
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(86, CardSet.Prophecies);
	}
	//Test shut down, this runs at the end of every test, make sure to call original functions where necessary.
	public override void TearDown() {

	}
	[Test]
	public void TestAllyDestroyed() {
		ShadowEraCard ally2 = new ShadowEraCard(21,1);
		// Health 10 shows that 99 damage still destroys it.
		ally2.curHealth = 10;
		GameModel.AddAlly(testCard);
		GameModel.AddAlly(ally2);
		testCard.SetTarget(ally2);
    // Calls the ability directly, bypassing cost and CanUseAbility.
    testCard.OnUseAbility();
		testCard.Update(TIME);
		ally2.Update(TIME);
		// The self-destruct waits for turn end.
		Assert.False(GameModel.GraveyardContains(testCard));
		Assert.True(GameModel.GraveyardContains(ally2));
		GameModel.EndTurn();
		testCard.Update(TIME);
		Assert.True(GameModel.GraveyardContains(testCard));
	}

	[Test]
	public void TestItemDestroyed() {
		ShadowEraCard itemChoose = new ShadowEraCard(63,1);
		GameModel.AddAlly(testCard);
		GameModel.AddItem(itemChoose);
		testCard.SetTarget(itemChoose);
    testCard.OnUseAbility();
		testCard.Update(TIME);
		itemChoose.Update(TIME);
		// The trailing 1 puts the item on the opponent's side, so EnemyItemsCount is checked.
		Assert.AreEqual(0,GameModel.EnemyItemsCount());
	}

}
