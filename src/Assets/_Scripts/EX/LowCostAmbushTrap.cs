/*
 * Implements a face-down trap item. On the opponent's turn, when an opposing ally costing 3 or
 * less with no attachments is summoned for the first time, it removes that ally from the game and
 * then removes itself. OnCast only places the item; the rest happens in OnSummoned. Once
 * GameModel.TriggerTrap has set gameData.trapTriggered, no trap fires in response.
 */
using SharpUnit;

public class LowCostAmbushTrap : SpecificCard
{
	public LowCostAmbushTrap()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Trap;
		parent.castCost = 2;
		parent.isPlayedFaceDown = true;
	}
	
	public override void OnCast()
	{
		// just place it
		GameModel.AddItem(parent);
	}
	
	public override void OnSummoned(ShadowEraCard card)
	{
		// summons only
		if(card.summonedAlready)
			return;

		// only when its NOT your turn
		if(GameModel.CurSide() == parent.ownerSide)
			return;

		// no chain
		if(GameModel.gameData.trapTriggered)
			return;

		// only triggers on a enemy ally
		if(card.ownerSide != parent.ownerSide && card.castCost <= 3 && card.cardType == CardTypeEnum.Ally &&
		   card.curHealth > 0 && card.attachedCards.Count == 0 && GameModel.AlliesContains(card))
		{
			// destroy target first then self
			if(!GameModel.CheckHasSteadfast(card))
				GameModel.RemoveFromTheGame(card);
			
			// The trap is spent even when steadfast keeps the ally in play.
			GameModel.RemoveFromTheGame(parent);
			// Records the trigger, which the trapTriggered check above reads to block a chain.
			GameModel.TriggerTrap(parent);
		}
	}
}


public class LowCostAmbushTrap_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public LowCostAmbushTrap_Test ()
	{
	}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(52, CardSet.Prophecies);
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

		ShadowEraCard bigGuy = new ShadowEraCard(21, 1);
		bigGuy.castCost = 4;
		
		ShadowEraCard lilTim = new ShadowEraCard(21, 1);
		lilTim.castCost = 2;
			
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));
		GameModel.AddDeck(new ShadowEraCard(21));

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		GameModel.SetCurSide(1);

		GameModel.AddHand(lilTim);
		GameModel.Cast(lilTim);

		// The cost-2 ally was removed on entry.
		Assert.AreEqual(0, GameModel.AlliesCount());

		GameModel.AddHand(bigGuy);
		GameModel.Cast(bigGuy);

		// The cost-4 ally stays: it costs more than 3, and the trap was already used on the first
		// ally.
		Assert.AreEqual(1, GameModel.AlliesCount());
	}

}
