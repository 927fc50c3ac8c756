using System.Collections.Generic;
using SharpUnit;

/// <summary>
/// Three-step ability. The first use draws 3 cards from the bottom of the deck. The next two uses
/// each return one of those cards to the deck and shuffle. Shadow energy is only spent on the last
/// step.
/// </summary>
public class GlassChaliceOfKnowing : SpecificCard 
{
	
	/// <summary>
	/// Step state: partOneDone false means draw. partOneDone true with picked 0 means first return,
	/// and picked 1 means second return. After the second return both reset.
	/// </summary>
	private bool partOneDone = false;
	private int picked = 0;
	/// <summary>
	/// Hand snapshot taken before the draw. It stays null until the first use, and only the return
	/// steps read it.
	/// </summary>
	private List<ShadowEraCard> handCards;
	
	public override void Init()
	{
		parent.cardName = "Glass Chalice of Knowing";

		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;

		parent.castCost = 2;
		
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
	
	public override int AbilityCost()
	{
		return 2;
	}
	
	public override bool CanBeCanceled()
	{
		return false;
	}
	
	public override int NumberOfAbilityTargets()
	{
		// Simulation never runs this ability, so the step state cannot be advanced by lookahead.
		if(GameModel.isSimulating)
			return 0;
		
		if(!partOneDone) //first we draw cards from the bottom, no target needed
			return 0;
		else //second part, place one of the drawn cards back into the deck
			return 1;
	}
	
	public override bool CanUseAbility()
	{
		if(GameModel.isSimulating)
			return false;
		
		if(!partOneDone) {
			// The draw needs 3 free hand slots, e.g. with a max of 7 it is usable only with 4 or
			// fewer cards in hand.
			if(GameModel.HandCount() > GameModel.MaxHandSize()-3) //we need at least 3 free spaces in hand and 3 cards in deck
				return false;
			if(GameModel.DeckCount() < 3)
				return false;
		}
		
		return true;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> allies = new List<ShadowEraCard> ();
		for(int i = 0; i < GameModel.HandCount(); i++){ //if a card hasn't been in hand before the draw, we can target it
			// Only cards drawn by the first step can be chosen. The first return offers 3 and the
			// second offers the remaining 2.
			if(!handCards.Contains(GameModel.GetHand(i)))
				allies.Add(GameModel.GetHand(i));
		}
		
		return allies;
	}
	
	public override void OnUseAbility()
	{
		if(!partOneDone){ //first part, draw cards from the bottom of the deck
			handCards = new List<ShadowEraCard>();
			for(int i = 0; i < GameModel.HandCount(); i++) {
				handCards.Add (GameModel.GetHand(i)); //here we record all cards in hand so we don't target them in second part
			}
			GameModel.DrawFromBottom(parent.ownerSide); //first time we draw cards from bottom
			GameModel.DrawFromBottom(parent.ownerSide); //...exactly 3 times
			GameModel.DrawFromBottom(parent.ownerSide);
			partOneDone = true; //this will make sure the next time this ability is used we'll be doing something else
			
			// Queues itself so the return step is offered right away.
			if(GameController.queuedClickedCard != null)
				GameController.prevClickedCard = parent; //prevent ability text from flickering
			else
				GameController.queuedClickedCard = parent;
			
			GameModel.gameData.usedShadowEnergy = false; //don't expend shadow energy on first use
		}
		else { //second part, place one of the drawn cards back into the deck
			// The chosen card goes into the deck before the shuffle, so it can end up anywhere.
			GameModel.RemoveHand(targets[0]);
			GameModel.AddDeck (targets[0]);
			
			// The seed comes from game state, e.g. decks of 30 and 28 with heroes at 25 and 20
			// give 103. The same state therefore gives the same shuffle.
			int seed = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;

			GameModel.ShuffleDeck (parent.ownerSide, seed);
			
			picked++;
			if(picked == 1) { //two cards go back, each chosen separately
				if(GameController.queuedClickedCard != null)
					GameController.prevClickedCard = parent; //save to prev so the ability description doesn't blip out
				else
					GameController.queuedClickedCard = parent; //set for ability to be activated later
			}
			else {
				partOneDone = false; //we'll be doing the first part of again in the future
				picked = 0; //reset
				
				GameModel.gameData.usedShadowEnergy = true; //only expend on third use
			}
		}
	}
}
public class GlassChaliceOfKnowing_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public GlassChaliceOfKnowing_Test() //This empty constructor prevents earlier versions of MonoDevelop from complaining that a construcor is missing
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(93, CardSet.Fates);
	}
	
	public override void TearDown()
	{
	}
	
	
	[Test]
	public void TestAbilityWithLyraAndIoVoid()
	{
		ShadowEraCard hero = new ShadowEraCard(10, CardSet.Fates, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyHero = new ShadowEraCard(10, CardSet.Fates, 1);
		GameModel.SetHero(enemyHero);
		
		GameModel.EndTurn();
		
		
		ShadowEraCard lyra = new ShadowEraCard(77, CardSet.Prophecies, 1);
		ShadowEraCard ioVold = new ShadowEraCard(29, CardSet.Prophecies, 1);
		
		GameModel.AddHand(lyra);
		GameModel.AddHand(ioVold);
		
		GameModel.Cast(lyra);
		GameModel.Cast(ioVold);

		
		GameModel.EndTurn();
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		GameModel.AddDeck(new ShadowEraCard(21, 0));
		
		Assert.AreEqual(0, GameModel.HandCount());
		
		GameModel.AddItem(testCard);
		Assert.AreEqual(0, testCard.NumberOfTargets());
		GameModel.Cast(testCard);
		
		GameModel.Update(10f);
		Assert.AreEqual(3, GameModel.HandCount());
		
		GameModel.Cast(testCard, true);
		Assert.AreEqual(3, testCard.GetAbilityTargets().Count);
		testCard.SetTarget(GameModel.GetHand(0));
		testCard.OnUseAbility();
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(2, ioVold.attack);
		Assert.AreEqual(4, ioVold.curHealth);
		
		GameModel.Update(10f);
		GameModel.Cast(testCard, true);
		Assert.AreEqual(2, testCard.GetAbilityTargets().Count);
		testCard.SetTarget(GameModel.GetHand(0)); //use ability with shadow energy
		testCard.OnUseAbility();
		// The last step sets the flag; the test then spends the energy itself.
		Assert.True(GameModel.gameData.usedShadowEnergy);
		GameModel.OnUsedShadowEnergy(testCard);//expend spadow energy
		
		GameModel.Update(10f);
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(3, ioVold.attack);
		Assert.AreEqual(5, ioVold.curHealth);
	}
	
	
	[Test]
	public void TestAbilityWithZailsHymn()
	{
		ShadowEraCard hero = new ShadowEraCard(10, CardSet.Fates, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyHero = new ShadowEraCard(10, CardSet.Fates, 1);
		GameModel.SetHero(enemyHero);
		
		GameModel.AddItem(testCard);
		
		ShadowEraCard ally = new ShadowEraCard(22, 0);
		GameModel.AddAlly(ally);
		
		ShadowEraCard drawnCard = new ShadowEraCard(21, 0);
		
		for(int i = 0; i < 100; i++)
			GameModel.AddDeck(new ShadowEraCard(23+i, 0));
		GameModel.AddDeck(drawnCard);

		//ZAILS HYMN
		GameModel.EndTurn();
		ShadowEraCard zailsHymn = new ShadowEraCard(99, CardSet.Fates, 1);
		GameModel.Cast(zailsHymn);
		zailsHymn.SetTarget(ally);
		zailsHymn.OnCast();
		Assert.False(ally.CanAttack());
		ShadowEraCard tank = new ShadowEraCard(156, 1);
		GameModel.Cast(tank);
		tank.SetTarget(zailsHymn);
		tank.OnCast();
		
		GameModel.EndTurn(); //ZAILS HYMN makes Drow be drawn and card that was drawn by Glass Chalice (ally) is discarded
		
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.False(GameModel.HandContains(ally));
		Assert.True(GameModel.HandContains(drawnCard));
		
		//ABILITY
		GameModel.Cast(testCard);
		
		GameModel.Update(10f);
		Assert.AreEqual(4, GameModel.HandCount());
		Assert.True(GameModel.HandContains(ally));
	}
}
