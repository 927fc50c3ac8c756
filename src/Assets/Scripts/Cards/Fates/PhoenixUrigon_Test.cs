/*
 * Tests the revive. A card killed with 10 damage should come back as the only ally, on fire, with
 * 3 attack. A card already set on fire before dying should stay in the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class PhoenixUrigon_Test : TestCase {
	ShadowEraCard testCard;
    public PhoenixUrigon_Test() {}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(80, CardSet.Fates);
		GameModel.AddHand (testCard);
	}

	public override void TearDown()
	{

	}

	[Test]
	public void TestAbility()
	{
		GameModel.Cast (testCard);
		testCard.Damage (10);

		// Update(5) runs the model before the asserts so it can work through what the damage set
		// off.
		GameModel.Update (5);

		Assert.AreEqual (1, GameModel.AlliesCount ());
		Assert.AreEqual (0, GameModel.GraveyardCount ());
		// 3 is the base attack of 2 plus the 1 that ReviveUrigon adds.
		Assert.AreEqual (3, testCard.attack);
		Assert.True (testCard.isOnFire);
	}

	[Test]
	public void TestNoAbility()
	{
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.Cast (testCard);
        // Setting the card on fire first makes the death count as its second one, so OnDestroyed
        // leaves returnToPlay false.
        testCard.SetOnFire(GameModel.GetHero(testCard));
        testCard.Damage (10);

		GameModel.Update (5);

		Assert.AreEqual (0, GameModel.AlliesCount ());
		Assert.AreEqual (1, GameModel.GraveyardCount ());
	}
}
