/*
 * Tests card 98, created on side 1, by casting it through GameModel.Cast from the hand with
 * resources on both sides. Using Cast runs the full cast path rather than OnCast alone. Both tests
 * give side 0 five resources and vary side 1's count, then check how many each side keeps.
 */
using UnityEngine;
using SharpUnit;

public class se098_Test : TestCase {
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 98;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(CARD_NUMBER, 1);
	}
	
	public override void TearDown() {
	}
	
	/**
	 Test that this card defaults correctly
	 **/
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void ResourcesIsDestroyed() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		
		GameModel.AddHand(testCard);

		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));

		// With five resources per side, these asserts show that ResourcesCount counts side 0 and
		// EnemyResourcesCount counts side 1.
		Assert.AreEqual(5, GameModel.ResourcesCount());
		Assert.AreEqual(5, GameModel.EnemyResourcesCount());
		
		GameModel.Cast(testCard);

		// Side 0 loses exactly one resource, and side 1 drops from 5 to 3.
		Assert.AreEqual(4, GameModel.ResourcesCount());
		Assert.AreEqual(3, GameModel.EnemyResourcesCount());
	}

	[Test]
	public void TestMinResources() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		
		GameModel.AddHand(testCard);

		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));
		GameModel.AddResource(new ShadowEraCard(21, 1));

		Assert.AreEqual(5, GameModel.ResourcesCount());
		Assert.AreEqual(3, GameModel.EnemyResourcesCount());
		
		GameModel.Cast(testCard);

		Assert.AreEqual(4, GameModel.ResourcesCount());
		// Side 1 loses 2 when it has 5 but only 1 when it has 3, so it is never taken below 2.
		// Side 0 still loses exactly one.
		Assert.AreEqual(2, GameModel.EnemyResourcesCount());
	}
}
