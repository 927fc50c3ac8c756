/*
 * Tests the hero's repeated activations, with Update calls between them. The first two tests fill
 * both decks with three cards each and check deck and graveyard counts. The third checks that
 * milling leaves the hand alone and that a final targeted activation on mydyn1 changes lyra's
 * stats.
 */
using UnityEngine;
using SharpUnit;

public class sf010_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(10, CardSet.Fates, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{

	}
	
	[Test]
	public void TestAbilityWithMyRebel()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		
		
		GameModel.AddDeck(new ShadowEraCard(30, CardSet.Fates, 0));
		GameModel.AddDeck(new ShadowEraCard(30, CardSet.Fates, 0));
		GameModel.AddDeck(new ShadowEraCard(30, CardSet.Fates, 0));
		
		GameModel.AddDeck(new ShadowEraCard(54, CardSet.Fates, 1));
		GameModel.AddDeck(new ShadowEraCard(54, CardSet.Fates, 1));
		GameModel.AddDeck(new ShadowEraCard(54, CardSet.Fates, 1));
		
		// The first activation uses a plain Cast; each later activation passes true as the second
		// argument.
		GameModel.Cast(testCard);
		GameModel.Update(10.0f);
		GameModel.Cast(testCard, true);
		GameModel.Update(10.0f);
		GameModel.Cast(testCard, true);
		GameModel.Update(10.0f);
		GameModel.Cast(testCard, true);
		GameModel.Update(10.0f);
		
		// Four activations leave both decks empty and three cards in each graveyard, so no deck
		// loses more than its three cards.
		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(3, GameModel.GraveyardCount());
		Assert.AreEqual(0, GameModel.EnemyDeckCount());
		Assert.AreEqual(3, GameModel.EnemyGraveyardCount());
	}
		
	[Test]
	public void TestAbilityWithYourRebel()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		
		GameModel.AddDeck(new ShadowEraCard(30, CardSet.Fates, 1));
		GameModel.AddDeck(new ShadowEraCard(30, CardSet.Fates, 1));
		GameModel.AddDeck(new ShadowEraCard(30, CardSet.Fates, 1));
		
		GameModel.AddDeck(new ShadowEraCard(54, CardSet.Fates, 0));
		GameModel.AddDeck(new ShadowEraCard(54, CardSet.Fates, 0));
		GameModel.AddDeck(new ShadowEraCard(54, CardSet.Fates, 0));
		
		GameModel.Cast(testCard);
		GameModel.Update(10.0f);
		GameModel.Cast(testCard, true);
		GameModel.Update(10.0f);
		GameModel.Cast(testCard, true);
		GameModel.Update(10.0f);
		// After three activations both decks are empty, yet the enemy graveyard holds only 2 of
		// its 3 milled cards.
		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(3, GameModel.GraveyardCount());
		Assert.AreEqual(0, GameModel.EnemyDeckCount());
		Assert.AreEqual(2, GameModel.EnemyGraveyardCount());

		// The fourth activation targets the first enemy ally; the enemy graveyard then holds 3.
		GameModel.Cast(testCard, true);
		testCard.SetTarget(GameModel.GetEnemyAlly(0));
		testCard.OnUseAbility();
		GameModel.Update(10.0f);
		Assert.AreEqual(3, GameModel.EnemyGraveyardCount());
	}
	
	[Test]
	public void TestAbilityWithLyraAndIoVoid()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.EndTurn();
		
		ShadowEraCard mydyn1 = new ShadowEraCard(77, CardSet.Prophecies, 1);
		ShadowEraCard lyra = new ShadowEraCard(29, CardSet.Prophecies, 1);
		
		GameModel.AddHand(mydyn1);
		GameModel.AddHand(lyra);
		GameModel.Cast(mydyn1);
		GameModel.Cast(lyra);
		GameModel.EndTurn();
		
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));
		
		// The player's hand starts at three cards.
		Assert.AreEqual(3, GameModel.HandCount());
		
		GameModel.Cast(testCard);
		GameModel.Update(10.0f);
		// Hand size stays at 3 after each mill step.
		Assert.AreEqual(3, GameModel.HandCount());
		
		GameModel.Cast(testCard, true);
		GameModel.Update(10.0f);
		Assert.AreEqual(3, GameModel.HandCount());
		
		GameModel.Cast(testCard, true);
		GameModel.Update(10.0f);
		Assert.AreEqual(3, GameModel.HandCount());
	
		// lyra stays at 2/4 through the mill steps.
		Assert.AreEqual(2, lyra.attack);
		Assert.AreEqual(4, lyra.curHealth);
		
		// The fourth activation targets mydyn1; afterwards the hand drops to 2 and lyra becomes
		// 3/5.
		GameModel.Cast(testCard, true);
		testCard.SetTarget(mydyn1);
		testCard.OnUseAbility();
		GameModel.Update(10.0f);
		
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(3, lyra.attack);
		Assert.AreEqual(5, lyra.curHealth);
	}
	
}
