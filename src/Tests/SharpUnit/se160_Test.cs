/*
 * Checks card 160 against enemy items. With two enemy items, only the one numbered 161 is a valid
 * target. Casting at it sends it to the graveyard, leaves one enemy item and takes the hand count
 * from 0 to 1.
 */
using SharpUnit;

public class se160_Test : TestCase
{
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 160;

	public override void SetUp()
	{
	    GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse() 
	{
		GameModel.AddDeck(new ShadowEraCard(21));
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		ShadowEraCard card1 = new ShadowEraCard(161, 1);
		ShadowEraCard card2 = new ShadowEraCard(184, 1);
		GameModel.AddItem(card1);
		GameModel.AddItem(card2);
		
		Assert.AreEqual(2, GameModel.EnemyItemsCount());
		Assert.AreEqual(0, GameModel.HandCount());
		
		// Card 184 is also in play as an enemy item, yet it is not offered as a target.
		Assert.AreEqual(1, testCard.GetTargets().Count);
		Assert.True(testCard.GetTargets().Contains(card1));
		
		testCard.SetTarget(card1);
		testCard.OnCast();
		
		Assert.AreEqual(1, GameModel.EnemyItemsCount());
		Assert.AreEqual(1, GameModel.HandCount());
		
		Assert.True(GameModel.GraveyardContains(card1));
	}

}
