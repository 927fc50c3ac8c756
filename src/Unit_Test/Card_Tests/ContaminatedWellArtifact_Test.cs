/*
 * Three tests. Enemy allies lose 1 health while the artifact is in play and regain it when it is
 * destroyed. The other side can use its ability only with 3 shadow energy, and doing so destroys
 * the card and spends the energy. Casting it doesn't change an ally already at 1 health from
 * another card.
 */
using System;
using SharpUnit;

public class ContaminatedWellArtifact_Test : TestCase {
	private ShadowEraCard testCard;
	
	public ContaminatedWellArtifact_Test() {
		
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(112, CardSet.Prophecies, 0);
	}
	
	public override void TearDown() {
		
	}
	
	[Test]
	public void reducedBy1Health() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		GameModel.SetHero(hero2);
		ShadowEraCard target = new ShadowEraCard(21, 1);
		ShadowEraCard target2 = new ShadowEraCard(22, 1);
		GameModel.AddAlly(target);
		GameModel.AddAlly(target2);
		// Side 0 casts the artifact, so both allies created for the other side are expected to
		// drop by 1.
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		target.Update(5f);
		target2.Update(5f);
		Assert.AreEqual(3, target.curHealth);
		Assert.AreEqual(1, target2.curHealth);
		GameModel.EndTurn();
		// Destroying the artifact should give both allies back the lost point.
		testCard.Damage(99);
		testCard.Update(2f);
		Assert.AreEqual(4, target.curHealth);
		Assert.AreEqual(2, target2.curHealth);
	}
	
	[Test]
	public void destroyContaminatedWell() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		GameModel.SetHero(hero2);
		// After EndTurn it is the other side's turn. The card is highlighted only once that hero
		// has 3 shadow energy, matching AbilityCost, and using it leaves 0.
		hero.shadowEnergy = 2;
		GameModel.SetCurSide(0);
		GameModel.AddItem(testCard);
		GameModel.EndTurn();
		GameModel.GetActionReadyCards();
		Assert.False(GameModel.gameData.highlightedCards.Contains(testCard));
		GameModel.GameStateActivate(GameState.GameStateType.action);
		hero2.shadowEnergy = 3;
		GameModel.GetActionReadyCards();
		Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));
		GameModel.Cast(testCard);
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.AreEqual(0, hero2.shadowEnergy);
	}
	
	[Test]
	public void TestWithShard() {
		//there used to be a bug where the blood shard would heal an ally if contaminated well was in play
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		GameModel.SetHero(hero2);
		
		ShadowEraCard shard = new ShadowEraCard(128, 0);
		GameModel.AddHand(shard);
		GameModel.Cast(shard);
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddHand(target);
		GameModel.Cast(target);
		
		// The ally starts at 1 health. Casting the artifact must leave that unchanged and keep the
		// ally in play.
		Assert.AreEqual(1, target.curHealth);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, target.curHealth);
		Assert.True(GameModel.AlliesContains(target));
	}
}
