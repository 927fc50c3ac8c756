/*
 * Tests card 161 on its caster's hero. A card owned by side 1 stays attached to the hero through
 * the cast. After the next round the hero has lost 1 health (30 to 29) and has no attachments, and
 * the round after costs 1 more (28). Once the item is removed, the health stays at 28.
 */
using SharpUnit;

public class se161_Test : TestCase
{
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 161;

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
		ShadowEraCard hero = new ShadowEraCard(1);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		
		GameModel.AddDeck(new ShadowEraCard(1));
		GameModel.AddDeck(new ShadowEraCard(1));
		GameModel.AddDeck(new ShadowEraCard(1));
		GameModel.AddDeck(new ShadowEraCard(1));
		
		Assert.AreEqual(30, hero.curHealth);
		GameModel.SetCurSide(1);
		// Card 80 is created for side 1, so it counts as foreign to the hero's side.
		ShadowEraCard card = new ShadowEraCard(80, 1);
		hero.AttachCard(card);
		card.SetTarget(hero);
		Assert.AreEqual(1, hero.attachedCards.Count);
		GameModel.EndTurn();
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, hero.attachedCards.Count);
		GameModel.EndTurn();
		GameModel.EndTurn();
		hero.Update(5f);
		Assert.AreEqual(29, hero.curHealth);
		Assert.AreEqual(0, hero.attachedCards.Count); 
		
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		hero.Update(5f);
		Assert.AreEqual(28, hero.curHealth);
		
		
		
		// From here on the per-round loss of 1 is expected to stop.
		GameModel.RemoveItem(testCard);
		GameModel.EndTurn();
		GameModel.EndTurn();
		hero.Update(5f);
		Assert.AreEqual(28, hero.curHealth);
	}

}
