/*
 * Tests for Prophecies card 25, which returns an ally to its owner's hand on cast. The first case
 * bounces an enemy card 21 ally and checks that it lands in the enemy hand while the caster's hand
 * is empty again. The second makes Jade of the Forest untargetable with a second Cast and checks
 * that the test card then finds no targets.
 */
using UnityEngine;
using SharpUnit;

public class ex025_Test : TestCase
{
	ShadowEraCard testCard;
	
	public ex025_Test()
		: base()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(25, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}

	
	
	[Test]
	public void TestAbility()
	{
		ShadowEraCard ally = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		testCard.SetTarget(ally);
		testCard.OnCast();
		
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.EnemyHandCount());
		Assert.True(GameModel.EnemyHandContains(ally));
	}
	
	[Test]
	public void TestWithJadeOfTheForest()
	{
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		
		hero2.shadowEnergy = 10;
		GameModel.SetCurSide(1);
		ShadowEraCard ally = new ShadowEraCard(57, CardSet.Prophecies, 1);	// Jade of the Forest
		GameModel.AddHand(ally);
		GameModel.Cast(ally);
		ally.SetExhausted(false);
		
		Assert.True(ally.CanBeTargetedBy(hero1));
		// The first Cast puts Jade into play and this second one uses its ability, which blocks
		// targeting by hero1.
		GameModel.Cast(ally);
		Assert.False(ally.CanBeTargetedBy(hero1));
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(0, testCard.GetTargets().Count);
	}
}
