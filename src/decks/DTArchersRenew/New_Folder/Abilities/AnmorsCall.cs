using System.Collections.Generic;
using SharpUnit;

/// <summary>
/// Hunter attachment on the own hero. Own allies costing 4 or less that die are moved from the
/// graveyard into resources.
/// </summary>
public class AnmorsCall : SpecificCard 
{
	/// <summary>
	/// Filled by OnDestroyed and emptied by OnEnterGraveyard. It is also cleared at cast and at
	/// every turn start and end, so a recorded death never carries past its turn.
	/// </summary>
	private List<ShadowEraCard> alliesToBecomeResources = new List<ShadowEraCard>();

	public override void Init()
	{
		parent.cardName = "Anmor's Call";

		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;

		parent.castCost = 3;
		
		
	}
	
	public override int NumberOfTargets()
	{
		return 0;
	}
	
	public override bool CanCast()
	{
		ShadowEraCard hero = GameModel.GetHero (); //first we'll check if we don't have another attached Anmor's Call
		for(int i = 0; i < hero.attachedCards.Count; i++) { //check all attached cards to hero
			if(hero.attachedCards[i].cardNumber == parent.cardNumber && hero.attachedCards[i].cardSet == parent.cardSet){ //Anmor's Calls's number and set are unique, so we'll use them
				return false;
			}
		}
		
		return true;
	}
	
	public override void OnCast()
	{
		ShadowEraCard hero = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();
        hero.AttachCard(parent);
        DoEffect("sfx/PriestBuff", parent.attachedTo, 3f); //same attach behavior as item cards in here
		// Drops anything recorded before this copy was attached.
		alliesToBecomeResources.Clear ();
	}
	
	public override void OnDestroyed(ShadowEraCard card)
	{
		if(card.cardType != CardTypeEnum.Ally) //record if the ally died and is eligible for change on to resource
			return;
		if(card.ownerSide != parent.ownerSide) //only count on own allies
			return;
		if(card.castCost > 4) //allies that cost 5 or more can't be changed
			return;
		
		alliesToBecomeResources.Add(card);
	}
	
	public override void OnEnterGraveyard(ShadowEraCard check)
	{
		if(alliesToBecomeResources.Contains (check)) { //if this ally died this turn, make it a resource
			// The ally only converts if it really reached the graveyard. Either way it leaves the
			// list, so each death converts at most once.
			if(GameModel.GraveyardContains(check)){
				GameModel.RemoveGraveyard (check);
                GameModel.AddResource (check);
				check.ResetCard ();
			}

			alliesToBecomeResources.Remove (check);
		}
	}
	
	public override void OnTurnStart ()
	{
		alliesToBecomeResources.Clear();
	}
	
	public override void OnTurnEnd()
	{
		alliesToBecomeResources.Clear();
	}
}
public class AnmorsCall_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 88;
	
	public AnmorsCall_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, CardSet.Fates);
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
	public void TurnToResource()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(enemyHero);
		enemyHero.curHealth = 20;
		enemyHero.attack = 4;
		testCard.SetTarget(enemyHero);
		testCard.OnCast();
		
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		
		ShadowEraCard ally = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally);
		ally.Damage(99);
		
		GameModel.Update(10f);
		
		Assert.AreEqual(1, GameModel.ResourcesCount());
	}
}
