/*
 * SharpUnit tests for card 43 of the Fates set, each starting from a fresh GameModel with that
 * card in hand. They vary how many copies sit in the graveyard, how full the hand is, and whether
 * the lethal damage comes from a direct Damage call or from combat. Each test then checks where
 * the card ends up by counting the hand and graveyard after GameModel.Update.
 */
using UnityEngine;
using SharpUnit;

public class CryptspawnTormentor_Test : TestCase {

	ShadowEraCard testCard;
	
	public CryptspawnTormentor_Test () {}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(43, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown ()
	{}
	
	[Test] public void TestAbility ()
	{
		// Two Undead copies in the graveyard meet the return condition.
		GameModel.AddGraveyard(new ShadowEraCard(43, CardSet.Fates));
		GameModel.AddGraveyard(new ShadowEraCard(43, CardSet.Fates));
		GameModel.Cast(testCard);
		testCard.Damage(10);
		GameModel.Update(5f);

		// The card is back in hand, and only the two copies remain in the graveyard.
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(2, GameModel.GraveyardCount());
	}

	[Test] public void TestAbilityWithWrathOfForest ()
	{
		ShadowEraCard hOne = new ShadowEraCard(1);
		GameModel.SetHero(hOne);

		ShadowEraCard hTwo = new ShadowEraCard(1, 1);
		GameModel.SetHero(hTwo);

		GameModel.AddGraveyard(new ShadowEraCard(43, CardSet.Fates));
		GameModel.AddGraveyard(new ShadowEraCard(43, CardSet.Fates));

		GameModel.Cast(testCard);

		ShadowEraCard a = new ShadowEraCard(167);
		GameModel.AddItem(a);

		GameModel.AddHand(new ShadowEraCard(21));
		GameModel.AddHand(new ShadowEraCard(21));
		GameModel.AddHand(new ShadowEraCard(21));
		GameModel.AddHand(new ShadowEraCard(21));
		GameModel.AddHand(new ShadowEraCard(21));
		GameModel.AddHand(new ShadowEraCard(21));

		ShadowEraCard deckTest = new ShadowEraCard(22);
		GameModel.AddDeck(deckTest);

		// Six cards in hand leave room for one more, so the return brings the hand to seven.
		Assert.AreEqual(6, GameModel.HandCount());

		testCard.Damage(10);
		GameModel.Update(5f);
		
		Assert.AreEqual(7, GameModel.HandCount());
		// The seventh card in hand is the returned card, not deckTest from the deck.
		Assert.False(GameModel.HandContains(deckTest));
		Assert.AreEqual(2, GameModel.GraveyardCount());
	}

	[Test] public void TestAbilityWithTidalWave ()
	{
		ShadowEraCard hOne = new ShadowEraCard(1);
		GameModel.SetHero(hOne);
		
		ShadowEraCard hTwo = new ShadowEraCard(1, 1);
		GameModel.SetHero(hTwo);
		
		// Only one copy is placed in the graveyard here, together with ally 26 of the Prophecies
		// set on the board.
		GameModel.AddGraveyard(new ShadowEraCard(43, CardSet.Fates));
		GameModel.AddAlly(new ShadowEraCard(26, CardSet.Prophecies));

		GameModel.Cast(testCard);

		Assert.AreEqual(0, GameModel.HandCount());

		ShadowEraCard a = new ShadowEraCard(93);
		GameModel.Cast(a);
		a.OnCast();

		GameModel.Update(20f);
		
		// After card 93 resolves, the card is expected back in hand with three cards in the
		// graveyard.
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(testCard));

		Assert.AreEqual(3, GameModel.GraveyardCount());
	}

	[Test] public void TestNoAbility ()
	{
		GameModel.Cast(testCard);
		testCard.Damage(10);
		GameModel.Update(5f);

		// With an empty graveyard the condition fails and the card stays in the graveyard.
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}

	[Test] public void TestAbilityWithAttack ()
	{
		GameModel.AddGraveyard(new ShadowEraCard(43, CardSet.Fates));
		GameModel.AddGraveyard(new ShadowEraCard(43, CardSet.Fates));
		GameModel.Cast(testCard);

		ShadowEraCard opponents = new ShadowEraCard(21, 1);
		GameModel.AddAlly(opponents);
		opponents.attack = 10;

		// A 10-attack ally kills it in combat, which blocks the return. The hand stays empty and
		// the graveyard holds both copies plus the card.
		GameModel.Attack(opponents, testCard);

		GameModel.Update(10f);
		
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(3, GameModel.GraveyardCount());
	}
}
