/*
 * Tests that an AIController, run against a GameModel built card by card, chooses the expected
 * card index from GetBestCard, the expected target from GetBestAttackTarget or AI_PickBestTarget,
 * and leaves the board as expected after UseCard or DoSacrifice. SetUp replaces the static
 * GameModel.model, builds a new controller with its timeout reset and then calls
 * GameModel.CreateCopy, and TearDown calls GameModel.CleanupTesting, so no test sees cards left by
 * another. Each test places cards with SetHero, AddAlly, AddItem, AddHand, AddResource and
 * AddDeck. The second ShadowEraCard argument picks the side (0 or 1), as the pairing with
 * SetCurSide shows. A GetBestCard result of -1 is asserted where no action should be taken. Where
 * an index is checked against a specific card, it is read from gameData.highlightedCards after
 * GetActionReadyCards.
 */
using System;
using UnityEngine;
using SharpUnit;

public class AI_Test : TestCase
{
	/// <summary>
	/// Recreated in every SetUp, so no search or timeout state from one test reaches the next.
	/// </summary>
	AIController controller;

	public AI_Test ()
	{
	}

	public override void SetUp ()
	{
		// The static model is swapped first, and CreateCopy is called only after the new model is
		// in place.
		GameModel.model = new GameModel ();
		controller = new AIController ();
		// Reset before any GetBestCard call so each test's search starts from a reset timeout
		// rather than one carried over.
		controller.ResetTimeout();
		GameModel.CreateCopy ();
	}
	
	public override void TearDown ()
	{
		// Pairs with CreateCopy in SetUp and runs after every test, including ones that only call
		// GetBestCard without asserting.
		GameModel.CleanupTesting ();
	}

	[Test]
	public void TestUseCard(){
		// Side 0 gets a hero, four resources and one hand card while side 1 has a hero and one
		// ally. With no SetCurSide call, the AI plays for whichever side the fresh model starts
		// on.
		Debug.Log ("*** AI_Test:TestUseCard start");

		ShadowEraCard h1 = new ShadowEraCard (1, 0);
		GameModel.SetHero (h1);

		ShadowEraCard h2 = new ShadowEraCard (1, 1);
		GameModel.SetHero (h2);

		GameModel.AddResource (new ShadowEraCard (0, 0));
		GameModel.AddResource (new ShadowEraCard (0, 0));
		GameModel.AddResource (new ShadowEraCard (0, 0));
		GameModel.AddResource (new ShadowEraCard (0, 0));
		
		ShadowEraCard enemyAlly = new ShadowEraCard (21, 1);
		GameModel.AddAlly (enemyAlly);

		ShadowEraCard judgement = new ShadowEraCard (67, 0);
		GameModel.AddHand (judgement);
		
		// The relative score is only logged before and after the play, never asserted, so it shows
		// the effect of UseCard without constraining it.
		float score = GameModel.GetRelativeScore();
		Debug.Log ("starting score = " + score);
		
		int cardIndex = controller.GetBestCard();
		// The only hand card is judgement, so index 0 is expected.
		Assert.AreEqual(0, cardIndex);

		// No target is passed, so UseCard must choose one itself. The asserts below check that it
		// chose the lone enemy ally and that the attachment drops that ally's attack to 0.
		controller.UseCard(judgement);

		Assert.AreEqual(0, GameModel.HandCount());
		Assert.True(judgement.attachedTo==enemyAlly);
		Assert.AreEqual(0,enemyAlly.attack);

		score = GameModel.GetRelativeScore();
		Debug.Log ("ending score = " + score);

		Debug.Log ("*** AI_Test:TestUseCard end");
	}

	[Test]
	public void TestAIAlly(){
		// Only side 1 is populated, and SetCurSide(1) makes the AI play for it.
		GameModel.SetCurSide(1);

		GameModel.AddResource (new ShadowEraCard (0, 1));
		GameModel.AddResource (new ShadowEraCard (0, 1));
		GameModel.AddResource (new ShadowEraCard (0, 1));

		// The object initializers override attack and castCost, so the three otherwise identical
		// cards differ only in cost and strength.
		GameModel.AddHand (new ShadowEraCard (21, 1){attack = 1,castCost=1});
		GameModel.AddHand (new ShadowEraCard (21, 1){attack = 4,castCost=3});
		GameModel.AddHand (new ShadowEraCard (21, 1){attack = 6,castCost=6});

		int cardIndex = controller.GetBestCard();
		
		// Three resources cannot pay the cost-6 card. The test expects index 1, the attack-4 card
		// costing 3, over the attack-1 card costing 1.
		Assert.AreEqual(1, cardIndex);
	}

	[Test]
	public void TestAllyAttackHero(){
		ShadowEraCard h1 = new ShadowEraCard (1, 0);
		GameModel.SetHero (h1);

		ShadowEraCard ally = new ShadowEraCard (47, 1);
		GameModel.AddAlly (ally);

		// An exhausted ally cannot act. Clearing the flag is what lets the ally be picked at index
		// 0.
		ally.SetExhausted (false);
		GameModel.SetCurSide (1);
		
		int cardIndex = controller.GetBestCard();
		
		Assert.AreEqual(0, cardIndex);
	}

	[Test]
	public void TestAttackPlusAbility(){
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero(hero);

		//The victim
		ShadowEraCard enemyAlly = new ShadowEraCard(21,0);
		GameModel.AddAlly(enemyAlly);

		ShadowEraCard kataHero = new ShadowEraCard(13,1);
		kataHero.shadowEnergy=3;
		GameModel.SetHero (kataHero);

		//The attacker
		ShadowEraCard ally = new ShadowEraCard(21,1);
		GameModel.AddAlly(ally);
		ally.SetExhausted(false);

		GameModel.SetCurSide(1);

		controller.GetBestCard();
	}

	[Test]
	public void TestGetBestAttackTarget(){
		ShadowEraCard zorath = new ShadowEraCard (1, 0);
		GameModel.SetHero (zorath);

		ShadowEraCard reemusHero = new ShadowEraCard (47, 1);
		GameModel.AddAlly (reemusHero);
		reemusHero.SetExhausted (false);
		GameModel.SetCurSide (1);

		//test against hero
		ShadowEraCard target = controller.GetBestAttackTarget (reemusHero);
		Assert.True (target == zorath);
	}

	[Test]
	public void TestGetBestAttackTargetWithAlly(){
		ShadowEraCard zorath = new ShadowEraCard (1, 0);
		GameModel.SetHero (zorath);
		
		ShadowEraCard ally = new ShadowEraCard (21, 0);
		// Leaving the ally at 1 health is what makes it the chosen target ahead of the hero.
		ally.curHealth = 1;
		GameModel.AddAlly (ally);

		ShadowEraCard reemusHero = new ShadowEraCard (47, 1);
		GameModel.AddAlly (reemusHero);
		reemusHero.SetExhausted (false);
		GameModel.SetCurSide (1);
		
		//test against ally
		ShadowEraCard target = controller.GetBestAttackTarget (reemusHero);
		Assert.True (target == ally);
	}
	
	[Test]
	public void TestAbility(){
		ShadowEraCard zorath = new ShadowEraCard (1, 0);
		GameModel.SetHero (zorath);
		
		ShadowEraCard reemus = new ShadowEraCard (47, 0);
		GameModel.AddAlly (reemus);

		ShadowEraCard katash = new ShadowEraCard (13, 1);
		katash.shadowEnergy = 3;
		GameModel.SetHero (katash);
		
		GameModel.SetCurSide (1);
		
		int cardIndex = controller.GetBestCard();
		
		//reemus should heal
		Assert.AreEqual (0, cardIndex);
	}

	[Test]
	public void TestRecursive(){
		//hero 1
		ShadowEraCard zorath = new ShadowEraCard (1, 0);
		GameModel.SetHero (zorath);
		
		ShadowEraCard ally1 = new ShadowEraCard (21, 0);
		GameModel.AddAlly (ally1);

		ShadowEraCard ally2 = new ShadowEraCard (21, 0);
		GameModel.AddHand (ally2);

		ShadowEraCard ally3 = new ShadowEraCard (21, 0);
		GameModel.AddHand (ally3);

		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		
		//hero 2
		ShadowEraCard jevrem = new ShadowEraCard (1, 1);
		GameModel.SetHero (jevrem);
		
		ShadowEraCard earthStrike = new ShadowEraCard (74, 1);
		GameModel.AddHand (earthStrike);

		ShadowEraCard focus = new ShadowEraCard (79, 1);
		GameModel.AddHand (focus);

		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		
		GameModel.SetCurSide (1);
		
		controller.GetBestCard();
	}
	
	[Test]
	public void TestOverwhelmed(){
		//set up enemy
		ShadowEraCard zorath = new ShadowEraCard (1, 0);
		GameModel.SetHero (zorath);
		ShadowEraCard ally1 = new ShadowEraCard (21, 0);
		GameModel.AddAlly (ally1);
		ShadowEraCard ally2 = new ShadowEraCard (21, 0);
		GameModel.AddAlly (ally2);

		//setup AI
		ShadowEraCard reemus = new ShadowEraCard (47, 1);
		GameModel.AddHand (reemus);
		ShadowEraCard katash = new ShadowEraCard (1, 1);
		GameModel.SetHero (katash);
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));

		GameModel.SetCurSide (1);

		int cardIndex = controller.GetBestCard ();
		Assert.AreEqual (0, cardIndex);
	}

	[Test]
	public void TestIntoTheForest(){
		GameModel.SetCurSide (1);

		ShadowEraCard reemus = new ShadowEraCard (1, 1);
		GameModel.SetHero (reemus);
		ShadowEraCard forest = new ShadowEraCard (86, 1);
		GameModel.AddHand (forest);
		GameModel.AddResource (new ShadowEraCard (21, 1));

		int cardIndex = controller.GetBestCard ();
		Assert.AreEqual (-1, cardIndex);

		ShadowEraCard ally1 = new ShadowEraCard (21, 0);
		GameModel.AddAlly (ally1);
		ally1.SetExhausted (false);

		cardIndex = controller.GetBestCard ();
		//can now play into the forest
		Assert.AreEqual (0, cardIndex);
	}

	[Test]
	public void TestDamageTarget(){
		ShadowEraCard mace = new ShadowEraCard (134, 0);
		GameModel.AddHand (mace);
		ShadowEraCard katash = new ShadowEraCard (1, 1);
		GameModel.SetHero (katash);
		ShadowEraCard reemus = new ShadowEraCard (47, 1);
		GameModel.AddAlly (reemus);

		//test against hero
		ShadowEraCard target = mace.AI_PickBestTarget ();
		Assert.True (target == katash);

		ShadowEraCard boy = new ShadowEraCard (45, 1);
		GameModel.AddAlly (boy);
		// Dropping the added ally to 3 health makes it the target instead of the hero.
		boy.curHealth = 3;

		//test against ally
		target = mace.AI_PickBestTarget ();
		Assert.True (target == boy);
	}

	[Test]
	public void TestAI8Resources(){
		ShadowEraCard zorath = new ShadowEraCard (1, 0);
		GameModel.SetHero (zorath);
		GameModel.SetCurSide (1);
		
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));

		ShadowEraCard earthstrike2 = new ShadowEraCard (21, 1);
		GameModel.AddHand (earthstrike2);

		// Must run before GetBestCard, since the hand-count assertion checks the state DoSacrifice
		// leaves.
		controller.DoSacrifice ();
		Assert.AreEqual(1,GameModel.HandCount());

		int cardIndex = controller.GetBestCard();
		Assert.AreEqual(0, cardIndex);
	}

	[Test]
	public void TestExtraSharp(){
		ShadowEraCard zorath = new ShadowEraCard (1, 0);
		GameModel.SetHero (zorath);
		GameModel.SetCurSide (1);
		
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));

		ShadowEraCard ally = new ShadowEraCard (21, 1);
		GameModel.AddAlly (ally);
		ally.SetExhausted (true);

		ShadowEraCard sneak = new ShadowEraCard (154, 1);
		GameModel.AddHand (sneak);

		int cardIndex = controller.GetBestCard();
		Assert.AreEqual(-1, cardIndex);//Can't do anything yet

		ally.SetExhausted (false);
		cardIndex = controller.GetBestCard();
		
		// GetActionReadyCards is called again after GetBestCard so that highlightedCards holds the
		// list the returned index refers to, here expected to hold sneak at that index.
		GameModel.GetActionReadyCards ();
		Assert.True (GameModel.gameData.highlightedCards[cardIndex]==sneak);
	}

	[Test]
	public void TestTerAdunAbility(){
		ShadowEraCard katash = new ShadowEraCard (11, 1);
		katash.shadowEnergy = 4;
		GameModel.SetHero (katash);

		ShadowEraCard axe = new ShadowEraCard (63, 1);
		GameModel.AddItem (axe);

		//card that's going to heal
		ShadowEraCard ally = new ShadowEraCard (21, 1);
		GameModel.AddAlly (ally);

		int cardIndex = controller.GetBestCard();
		Assert.AreEqual (-1, cardIndex);
	}

	[Test]
	public void TestAITime(){
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero (hero);
		GameModel.AddAlly (new ShadowEraCard (21,0));
		GameModel.AddAlly (new ShadowEraCard (21,0));
		GameModel.AddAlly (new ShadowEraCard (21,0));
		GameModel.AddAlly (new ShadowEraCard (21,0));

		GameModel.AddHand (new ShadowEraCard (71,0));
		GameModel.AddHand (new ShadowEraCard (71,0));

		ShadowEraCard hero2 = new ShadowEraCard(1,1);
		GameModel.SetHero (hero2);
		GameModel.AddAlly (new ShadowEraCard (21,1));
		GameModel.AddAlly (new ShadowEraCard (21,1));
		GameModel.AddAlly (new ShadowEraCard (21,1));
		GameModel.AddAlly (new ShadowEraCard (21,1));
		
		GameModel.AddHand (new ShadowEraCard (71,1));
		GameModel.AddHand (new ShadowEraCard (71,1));
		
		GameModel.EndTurn ();

		// DateTime.Now measures wall-clock time, so the half-second bound covers only this one
		// GetBestCard call and depends on the machine running it.
		DateTime start = DateTime.Now;
		controller.GetBestCard();
		DateTime end = DateTime.Now;
		TimeSpan difference = end - start;
		
		Debug.Log("TestAITime finished in " + difference.TotalSeconds + "s");
		Assert.True (difference.TotalSeconds < .5);
	}

	[Test]
	public void TestFireballWithManyAllies(){
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero (hero);

		ShadowEraCard hero2 = new ShadowEraCard(1,1);
		GameModel.SetHero (hero2);

		ShadowEraCard fireball = new ShadowEraCard(71,1);
		GameModel.AddHand (fireball);
		
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));

		GameModel.AddAlly (new ShadowEraCard (21,0));
		GameModel.AddAlly (new ShadowEraCard (21,0));
		GameModel.AddAlly (new ShadowEraCard (21,0));
		GameModel.AddAlly (new ShadowEraCard (21,0));

		GameModel.SetCurSide (1);

		int bestCardIndex = controller.GetBestCard();

		GameModel.GetActionReadyCards ();
		Assert.True (GameModel.gameData.highlightedCards[bestCardIndex] == fireball);
	}

	[Test]
	public void TestRefuseToMove(){
		GameModel.SetHero (new ShadowEraCard (17, 0));
		
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		
		GameModel.AddAlly (new ShadowEraCard (49, 0));
		GameModel.AddAlly (new ShadowEraCard (41, 0));
		GameModel.AddAlly (new ShadowEraCard (49, 0));
		GameModel.AddAlly (new ShadowEraCard (112, 0));
		
		GameModel.AddItem (new ShadowEraCard (155, 0));
		
		GameModel.AddHand (new ShadowEraCard (44, 0));
		GameModel.AddHand (new ShadowEraCard (114, 0));
		GameModel.AddHand (new ShadowEraCard (151, 0));
		
		GameModel.AddHand (new ShadowEraCard (154, 0));
		GameModel.AddHand (new ShadowEraCard (154, 0));
		GameModel.AddHand (new ShadowEraCard (155, 0));
		
		GameModel.AddDeck (new ShadowEraCard (21, 0));
		GameModel.AddDeck (new ShadowEraCard (21, 0));
		GameModel.AddDeck (new ShadowEraCard (21, 0));
		GameModel.AddDeck (new ShadowEraCard (21, 0));
		GameModel.AddDeck (new ShadowEraCard (21, 0));

		GameModel.SetHero (new ShadowEraCard (5, 1));

		GameModel.AddAlly (new ShadowEraCard (30, 1));
		GameModel.AddItem (new ShadowEraCard (76, 1));

		GameModel.AddHand (new ShadowEraCard (71, 1));
		GameModel.AddHand (new ShadowEraCard (74, 1));
		GameModel.AddHand (new ShadowEraCard (79, 1));
		
		GameModel.AddHand (new ShadowEraCard (133, 1));
		GameModel.AddHand (new ShadowEraCard (134, 1));

		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		
		GameModel.AddDeck (new ShadowEraCard (71, 0));
		GameModel.AddDeck (new ShadowEraCard (71, 0));
		GameModel.AddDeck (new ShadowEraCard (71, 0));

		GameModel.EndTurn ();
		
		int bestCardIndex = controller.GetBestCard();
		
		Assert.True (bestCardIndex != -1);
	}

	[Test]
	public void TestNishavenAbility(){
		ShadowEraCard PF = new ShadowEraCard (5, 1);
		GameModel.SetHero (PF);
		// Shadow energy is set after SetHero, on the hero object already placed.
		PF.shadowEnergy = 6;

		//4 allies to make sure heal is worth it
		GameModel.AddAlly (new ShadowEraCard (21, 0));
		GameModel.AddAlly (new ShadowEraCard (21, 0));
		GameModel.AddAlly (new ShadowEraCard (21, 0));
		GameModel.AddAlly (new ShadowEraCard (21, 0));
		
		GameModel.AddHand (new ShadowEraCard (21, 0));
		
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));

		GameModel.SetCurSide (1);

		GameModel.GetActionReadyCards ();
		// Checks that the hero is action-ready before the AI is asked, so a wrong index below is
		// not just a missing option.
		Assert.True (GameModel.gameData.highlightedCards.Contains(PF));
		
		int bestCardIndex = controller.GetBestCard();
		Assert.AreEqual(0, bestCardIndex);
	}

	[Test]
	public void TestMultipleTargets(){
		Debug.Log ("TestMultipleTargets start");
		ShadowEraCard h1 = new ShadowEraCard (1, 0);
		GameModel.SetHero (h1);

		ShadowEraCard h2 = new ShadowEraCard (1, 1);
		GameModel.SetHero (h2);

		GameModel.AddHand (new ShadowEraCard (21, 0));
		ShadowEraCard focus = new ShadowEraCard(79,1);
		GameModel.AddHand (focus);
		
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		GameModel.AddResource (new ShadowEraCard (21, 0));
		
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));

		GameModel.SetCurSide (1);

		GameModel.GetActionReadyCards ();
		// Confirms focus is playable before GetBestCard is expected to choose index 0.
		Assert.True (GameModel.gameData.highlightedCards.Contains (focus));
		
		int bestCardIndex = controller.GetBestCard ();
		Assert.AreEqual (0, bestCardIndex);
		Debug.Log ("TestMultipleTargets end");
	}

	[Test]
	public void TestSpecificCase(){
		GameModel.SetHero (new ShadowEraCard (17, 0));
		GameModel.AddAlly (new ShadowEraCard (112, 0));
		GameModel.AddAlly (new ShadowEraCard (44, 0));
		GameModel.AddAlly (new ShadowEraCard (49, 0));
		
		ShadowEraCard h2 = new ShadowEraCard (6, 1);
		GameModel.SetHero (h2);
		// SetShadowEnergy is used here instead of assigning shadowEnergy directly, after the hero
		// is placed.
		h2.SetShadowEnergy (4);
		
		GameModel.AddHand (new ShadowEraCard (74, 1));
		GameModel.AddHand (new ShadowEraCard (74, 1));
		GameModel.AddHand (new ShadowEraCard (79, 1));
		GameModel.AddHand (new ShadowEraCard (79, 1));
		
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));
		GameModel.AddResource (new ShadowEraCard (21, 1));

		GameModel.SetCurSide (1);
		
		// Only asserts that some action is chosen from two copies each of two hand cards against
		// three side-0 allies.
		int bestCardIndex = controller.GetBestCard ();
		Assert.True ( bestCardIndex != -1);
	}
}
