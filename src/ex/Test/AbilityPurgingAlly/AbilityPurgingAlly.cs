using UnityEngine;
using SharpUnit;

public class AbilityPurgingAlly_Test : TestCase {
	ShadowEraCard testCard;
	//Test setup, this runs at the start of every test, make sure to call orignal functions where necessary.
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(87, CardSet.Prophecies);
	}
	//Test shut down, this runs at the end of every test, make sure to call original functions where necessary.
	public override void TearDown() {

	}
	[Test]
	public void TestSummoned() {
		// A trailing 1 builds an opponent's card, as the variable names show.
		GameModel.SetHero(new ShadowEraCard(1));
		ShadowEraCard enemyAlly = new ShadowEraCard(21,1);
		GameModel.AddAlly(enemyAlly);
		ShadowEraCard ally = new ShadowEraCard(21);
		GameModel.AddHand(ally);
		GameModel.Cast(ally);
		Assert.True(GameModel.AlliesContains(ally));
		// Baseline: a normally cast ally cannot attack yet, so the later true comes from
		// BenefitFromHaste.
		Assert.False(ally.CanAttack());

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.True(GameModel.AlliesContains(testCard));
		Assert.True(testCard.CanAttack());
	}

  [Test]
  public void TestItemDestroyed() {
    ShadowEraCard hero = new ShadowEraCard(1);
    GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
    ShadowEraCard item = new ShadowEraCard(61);
    // Energy is read after setting 10, so the cast must spend exactly 1.
    int count = hero.shadowEnergy;
    GameModel.AddItem (item);
    GameModel.AddHand(testCard);
    GameModel.Cast(testCard);
    // The item is gone, so it passed the Ability-type check in OnSummoned.
    Assert.AreEqual(0,GameModel.ItemsCount());
		Assert.AreEqual(count-1,hero.shadowEnergy);
  }
}
