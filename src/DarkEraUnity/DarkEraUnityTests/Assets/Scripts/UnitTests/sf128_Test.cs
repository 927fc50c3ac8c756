/*
 * Tests for Fates card 128, each on a fresh GameModel. The card is discarded from side 0's hand by
 * an attack from side 1's hero, or from the deck at end of turn. Both times it must land among the
 * allies with 3 attack and 2 health.
 */
using UnityEngine;
using SharpUnit;

public class sf128_Test : TestCase
{
	ShadowEraCard testCard;
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		testCard = new ShadowEraCard (128, CardSet.Fates, 0);
	}

	public override void TearDown ()
	{
		
	}
	
	[Test]
	public void TestDiscardFromHand ()
	{
		GameModel.AddHand (testCard);
		
		ShadowEraCard hero1 = new ShadowEraCard (1, 0);
		GameModel.SetHero (hero1);
		ShadowEraCard hero2 = new ShadowEraCard (10, 1);
		GameModel.SetHero (hero2);
		
		ShadowEraCard spikedHelm = new ShadowEraCard (188, 1);
		GameModel.AddItem (spikedHelm);
		
		hero2.SetShadowEnergy (10);
		// Making side 1 current turns side 0 into the enemy, which is why the assert below checks
		// the enemy hand.
		GameModel.SetCurSide (1);
		
		GameModel.Cast (hero2);
		
		GameModel.Attack (hero2, hero1);
		
		Assert.AreEqual (0, GameModel.EnemyHandCount ());
		Assert.True (GameModel.AlliesContains (testCard));
		
		Assert.AreEqual (3, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);
	}
	
	[Test]
	public void TestDiscardFromDeck ()
	{
		GameModel.AddDeck (testCard);
		
		ShadowEraCard hero1 = new ShadowEraCard (1, 0);
		GameModel.SetHero (hero1);
		
		ShadowEraCard card1 = new ShadowEraCard (99, CardSet.Prophecies, 0);
		GameModel.AddHand (card1);
		
		GameModel.Cast (card1);
		
		Assert.AreEqual (1, hero1.attachedCards.Count);
		
		hero1.SetShadowEnergy (10);
		
		GameModel.EndTurn ();
		
		Assert.AreEqual (0, GameModel.EnemyDeckCount ());
		Assert.True (GameModel.AlliesContains (testCard));
		
		Assert.AreEqual (3, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);
	}
}
