/*
 * Implements a face-down trap item. On the opponent's turn, when an opposing ally costing 5 or
 * more with no attachments enters play, it tries to return that ally to its owner's hand. The
 * return happens only if the ally lacks steadfast and its owner's hand is below MaxHandSize; the
 * trap is then carried along attached to the returned card. Whether or not the ally is returned,
 * the trap's owner draws a card, the trap destroys itself, and TriggerTrap sets the flag that
 * blocks chained traps. Unlike the low-cost trap, it does not check summonedAlready.
 */
using SharpUnit;

public class SummonTrapCard : SpecificCard
{
	public SummonTrapCard()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Trap;
		parent.castCost = 3;
		parent.isPlayedFaceDown = true;
	}
	
	public override void OnCast()
	{
		// just place it
		GameModel.AddItem(parent);
	}
	
	public override void OnSummoned(ShadowEraCard card)
	{
		// only when its NOT your turn
		if(GameModel.CurSide() == parent.ownerSide)
			return;

		// no chain
		if(GameModel.gameData.trapTriggered)
			return;

		// only triggers on a enemy ally
		if(card.ownerSide != parent.ownerSide && card.castCost >= 5 && card.cardType == CardTypeEnum.Ally &&
		   card.curHealth > 0 && card.attachedCards.Count == 0 && GameModel.AlliesContains(card))
		{
			// If steadfast or a full hand stops the return, the ally stays in play, but the draw
			// and self-destruction below still happen.
			if(!GameModel.CheckHasSteadfast(card) && GameModel.HandCount(card.ownerSide) < GameModel.MaxHandSize(card.ownerSide))
			{
				// Order matters: attachments are stripped before the ally leaves play, and
				// ResetCard clears its state (the test expects summonedAlready false). Only then
				// does it go to the hand, and the trap moves from the item row onto the returned
				// card.
				card.RemoveAttachCards();
				GameModel.RemoveAlly(card);
				card.ResetCard();
				GameModel.AddHand(card);
				GameModel.RemoveItem(parent);
				card.AttachCard(parent);
			}

			// draw a card
			GameModel.Draw(parent.ownerSide);

			// destroy self
			parent.Damage(99);
			GameModel.TriggerTrap(parent);
		}
	}
}


public class SummonTrapCard_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public SummonTrapCard_Test ()
	{
	}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(51, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
	}

	
	[Test]
	public void TestAbility()
	{
		ShadowEraCard hero0 = new ShadowEraCard(3);
		GameModel.SetHero(hero0);
		
		ShadowEraCard hero1 = new ShadowEraCard(3, 1);
		GameModel.SetHero(hero1);
		
		ShadowEraCard playedCard = new ShadowEraCard(21, 1);
		playedCard.castCost = 4;
		
		ShadowEraCard handCard = new ShadowEraCard(21, 1);
		handCard.castCost = 5;
		
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));

		GameModel.AddItem(testCard);
		Assert.AreEqual(1, GameModel.ItemsCount());
		
		// play ally
		GameModel.SetCurSide(1);
		GameModel.AddHand(playedCard);
		GameModel.Cast(playedCard);
		// HandCount counts the current side, now 1, so 0 means the cost-4 ally was cast and left
		// in play.
		Assert.AreEqual(0, GameModel.HandCount());
		
		// play hand card
		GameModel.AddHand(handCard);
		GameModel.Cast(handCard);

		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(handCard));
		// The trap has left the item row, and its owner has drawn one card.
		Assert.AreEqual(0, GameModel.EnemyItemsCount());
		Assert.AreEqual(1, GameModel.EnemyHandCount());
		Assert.False(handCard.summonedAlready);
	}

	[Test]
	public void TestWithPortal()
	{
		GameModel.SetHero(new ShadowEraCard(1));
		GameModel.SetHero(new ShadowEraCard(1, 1));
		
		// cast it
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
	
		// end turn to switch sides
		GameModel.EndTurn();

		// extra mill
		ShadowEraCard extra = new ShadowEraCard(77, 1);
		GameModel.AddItem(extra);

		// tigger it
		ShadowEraCard echo = new ShadowEraCard(28, CardSet.Prophecies, 1);
		GameModel.AddHand(echo);
		GameModel.Cast(echo);

		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(echo));

		// two cast cause a reset
		GameModel.Cast(echo);
		Assert.False(echo.isExhausted);
	}
}
