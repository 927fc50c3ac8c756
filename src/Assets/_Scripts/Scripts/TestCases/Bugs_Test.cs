using System;
using UnityEngine;
using SharpUnit;

/// <summary>
/// Regression tests for game rules. Each test starts from a fresh GameModel and checks health,
/// graveyard or hand counts after one fixed sequence of calls.
/// </summary>
public class Bugs_Test : TestCase
{
	public Bugs_Test ()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
	}

	[SharpUnit.Test]
	public void TestName(){
	}

	[SharpUnit.Test]
	public void TestBugSE167(){
		ShadowEraCard P1hero = new ShadowEraCard(1,0);
		GameModel.SetHero (P1hero);
		ShadowEraCard hands = new ShadowEraCard(106,0);
		GameModel.AddHand (hands);
		GameModel.Cast (hands);
		ShadowEraCard P2ally = new ShadowEraCard(21,1);
		GameModel.AddAlly (P2ally);
		GameModel.Attack (P1hero,P2ally);//attack P1 hero with P2 ally
		// The expected health is maxHealth minus the ally's attack, with no extra change from the
		// card cast above.
		Assert.AreEqual (P1hero.maxHealth - P2ally.attack, P1hero.curHealth);
	}

	[SharpUnit.Test]
	public void TestBugSE148(){
		ShadowEraCard P1hero = new ShadowEraCard(10,0);
		GameModel.SetHero (P1hero);
		ShadowEraCard P1item = new ShadowEraCard(103,0);
		GameModel.AddItem (P1item);
		ShadowEraCard P1deck = new ShadowEraCard(21,0);
		GameModel.AddDeck (P1deck);
		GameModel.SetCurSide (1);
		ShadowEraCard P2hero = new ShadowEraCard(1,1);
		GameModel.SetHero (P2hero);
		ShadowEraCard P2deck = new ShadowEraCard(21,1);
		GameModel.AddDeck (P2deck);

		//p2 hero attacks p1 hero
		GameModel.Attack (P2hero, P1hero);
		//p2 hero took damage from dalek's blessing
		Assert.AreEqual (P2hero.maxHealth - P1item.attack, P2hero.curHealth);
		// The side is set back to 0 before EnemyHandCount is read.
		GameModel.SetCurSide (0);

		//p1 is not allowed to draw when their hero dies
		Assert.AreEqual (0, GameModel.EnemyHandCount ());
	}

	[SharpUnit.Test]
	public void TestBugSE151(){
		ShadowEraCard P1hero = new ShadowEraCard(1,0);
		GameModel.SetHero (P1hero);
		ShadowEraCard P1item = new ShadowEraCard(186,0);
		GameModel.AddItem (P1item);

		ShadowEraCard P2ally = new ShadowEraCard(21,1);
		GameModel.AddAlly (P2ally);

		GameModel.Attack (P1hero, P2ally);

		// Both sides take damage: the ally loses P1item's attack and the hero loses the ally's
		// attack.
		Assert.AreEqual (P2ally.maxHealth - P1item.attack, P2ally.curHealth);
		Assert.AreEqual (P1hero.maxHealth - P2ally.attack, P1hero.curHealth);
	}

	[SharpUnit.Test]
	public void TestBugSE197(){
		ShadowEraCard P1hero = new ShadowEraCard(10,0);
		GameModel.SetHero (P1hero);
		ShadowEraCard P1item = new ShadowEraCard(103,0);
		GameModel.AddItem (P1item);

		ShadowEraCard B = new ShadowEraCard(104,0);//Extract
		B.SetTarget(P1item);
		B.OnCast ();
		Assert.AreEqual (1, P1item.attachedCards.Count);
		// Durability drops to 1 after Extract is attached and just before the attack. There is no
		// assert, so the test fails only if Attack throws.
		P1item.durability = 1;

		ShadowEraCard P2ally = new ShadowEraCard(21,1);
		GameModel.AddAlly (P2ally);

		GameModel.Attack (P1hero, P2ally);
	}

	[SharpUnit.Test]
	public void TestBugSE137(){
		ShadowEraCard P1item = new ShadowEraCard(85, 0);//Future Sight
		GameModel.AddItem (P1item);
		
		GameModel.SetCurSide (1);
		ShadowEraCard P2item = new ShadowEraCard(128, 1);//Fog Cloud
		GameModel.AddItem (P2item);
		
		ShadowEraCard P2ally = new ShadowEraCard(21, 1);//Earth Walker
		GameModel.AddAlly (P2ally);

		//damage ally and kill with future sight
		//Future sight would activate AFTER destroying the ally, so it wouldn't damage Fog Cloud
		P2ally.Update (5);

		//Check that ally and Future Sight are destroyed
		Assert.True (GameModel.GraveyardContains (P2ally));
		Assert.True (GameModel.GraveyardContains (P1item));
	}

	[SharpUnit.Test]
	public void TestBugSE129(){
		ShadowEraCard ally1 = new ShadowEraCard(32, 0);
		GameModel.AddAlly (ally1);
		//trigger memories, with no opponent memories
		Assert.AreEqual (3, ally1.attack);
		GameModel.EndTurn ();//end turn sets all player's played cards to 0
		Assert.AreEqual (2, ally1.attack);

		//activate shadows
		ShadowEraCard ally2 = new ShadowEraCard(100, 1);
		GameModel.AddHand (ally2);
		GameModel.Cast (ally2);

		//Player 2's turn: no memories active, as played cards is 2 or greater
		Assert.AreEqual (1, ally1.attack);
		GameModel.EndTurn ();
		//player 1 should have 1 more attack since shadows ends now
		Assert.AreEqual (2, ally1.attack);

		//deactivate shadows (with hero)
		ally2.Damage (99);
		Assert.AreEqual (3, ally1.attack);

		//shouldn't gain any attack because played cards is 2, end turn resets it to 0 anyway
		GameModel.EndTurn ();
		Assert.AreEqual (2, ally1.attack);
	}

	[SharpUnit.Test]
	public void TestSkipTurnAfterPoison(){
		ShadowEraCard h1 = new ShadowEraCard (1, 0);
		GameModel.SetHero (h1);
		
		ShadowEraCard h2 = new ShadowEraCard (1, 1);
		GameModel.SetHero (h2);
		
		// Each side gets two deck cards so the draws counted at the end have cards to take.
		GameModel.AddDeck (new ShadowEraCard (21, 0));
		GameModel.AddDeck (new ShadowEraCard (21, 0));

		GameModel.AddDeck (new ShadowEraCard (21, 1));
		GameModel.AddDeck (new ShadowEraCard (21, 1));

		ShadowEraCard chimera = new ShadowEraCard (40, 1);
		GameModel.AddAlly (chimera);
		chimera.Poison (h1);
		chimera.Damage (chimera.curHealth-1); 

		GameModel.SetCurSide (1);
		// Id 107 is used again below without a set argument. Giving the set here means the two
		// calls need not create the same card.
		ShadowEraCard judgement = new ShadowEraCard (107, CardSet.Prophecies, 1);
		GameModel.AddHand (judgement);
		GameModel.Cast (judgement);
		Assert.AreEqual (2, chimera.curHealth);//should be damaged and poisoned
		Assert.True (chimera.isPoisoned);
		chimera.Damage (1);//enemy ally takes 1 damage
		Assert.AreEqual (1, chimera.curHealth);//one health left
		GameModel.SetCurSide (0);

		ShadowEraCard penance = new ShadowEraCard (107, 0);
		GameModel.AddItem (penance);
		GameModel.EndTurn ();//now we are on side 1

		//cheap renew time steps
		GameModel.Update (5);
		GameModel.Update (5);
		GameModel.Update (5);
		
		Assert.True (GameModel.GraveyardContains (chimera));//enemy ally should be dead from poison/penance
		Assert.AreEqual (1, GameModel.CurSide());//need to ensure side 1 is still active
		Assert.AreEqual (1, GameModel.HandCount (1));//second player should have drawn a card
		Assert.AreEqual (1, GameModel.HandCount (0));//first player will draw when he ends his turn
	}
}
