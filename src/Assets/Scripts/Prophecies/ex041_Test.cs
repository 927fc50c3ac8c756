using UnityEngine;
using SharpUnit;

public class ex041_Test : SharpUnit.TestCase {
	private ShadowEraCard testCard;

	public ex041_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(41, CardSet.Prophecies, 0);
		ShadowEraCard hero0 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero0);
		// 10 shadow energy covers the shuffle ability; 10 drops to 9 after one use.
		hero0.shadowEnergy = 10;

		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
	}
	
	public override void TearDown() {
	}

	[SharpUnit.Test]
	public void TestCanViewTopCard() {
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.True(GameModel.CanViewEnemyTopCard());
	}

	[SharpUnit.Test]
	public void TestWhenEnemyPlays() {
		GameModel.SetCurSide(1);
		ShadowEraCard enemyCopy = new ShadowEraCard(41, CardSet.Prophecies, 1);
		GameModel.AddHand(enemyCopy);
		GameModel.Cast(enemyCopy);

		// An enemy-owned copy does not let side 0 see its enemy's top card.
		Assert.False(GameModel.CanViewEnemyTopCard());
	}

	[SharpUnit.Test]
	public void TestDeckIsShuffle() {
		// Six enemy deck cards go in sorted from 21 to 26, so a shuffle shows up as cards out of
		// place.
		GameModel.AddDeck(new ShadowEraCard(21, 1));
		GameModel.AddDeck(new ShadowEraCard(22, 1));
		GameModel.AddDeck(new ShadowEraCard(23, 1));
		GameModel.AddDeck(new ShadowEraCard(24, 1));
		GameModel.AddDeck(new ShadowEraCard(25, 1));
		GameModel.AddDeck(new ShadowEraCard(26, 1));

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Cast(testCard); 	// The second cast uses the shuffle ability.
		Assert.AreEqual(9, GameModel.GetHero().shadowEnergy);

		// Check to see if deck is sorted normally. (Theoretically we could pass that 1/720 times, but we're ignoring that right now.)
		int count = 0;
		int cmp = 21;
		for (int i = 0; i < GameModel.EnemyDeckCount(); ++i) {
			if (cmp == GameModel.GetEnemyDeck(i).cardNumber) {
				count++;
			}
			cmp++;
		}
		Assert.True(count < 4); // if all four are in the correct sort order, it didn't work.
	}
}
