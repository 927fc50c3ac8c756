using UnityEngine;
using SharpUnit;

public class ex023_Test : TestCase
{
	ShadowEraCard testCard;
	
	public ex023_Test()
		: base()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(23, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}

	
	
	[Test]
	public void TestDeathByAllyAttack()
	{
		// Each test kills the card a different way, and the killer must always end in the
		// graveyard.
		GameModel.AddAlly(testCard);
		testCard.curHealth = 1;	// So the ally will kill it.
		ShadowEraCard hero = new ShadowEraCard(16, 0);
		GameModel.SetHero(hero);
		ShadowEraCard ally = new ShadowEraCard(21, 1);	// Squire
		GameModel.AddAlly(ally);
		
		GameModel.Attack(ally, testCard);
		GameModel.Update(10);	// Update for kill delay.
		
		// Enemy Squire is destroyed.
		Assert.True(GameModel.GraveyardContains(ally));
	}
	
	[Test]
	public void TestDeathByAllyDamageAbility()
	{
		GameModel.AddAlly(testCard);
		testCard.curHealth = 2;	// So the ally will kill it.
		ShadowEraCard hero = new ShadowEraCard(16, 0);
		GameModel.SetHero(hero);
		ShadowEraCard ally = new ShadowEraCard(53, CardSet.Crystals, 1);	// Riftwalker
		GameModel.AddAlly(ally);
		GameModel.Cast(ally);
		ally.SetTarget(testCard);
		// Damage from an ability counts as lethal with a source, just as combat does.
		ally.OnUseAbility();
		GameModel.Update(10);	// Update for kill delay.
		
		// Enemy Riftwalker is destroyed.
		Assert.True(GameModel.GraveyardContains(ally));
	}
	
	[Test]
	public void TestDeathByAllyHealthReductionAbility()
	{
		GameModel.AddAlly(testCard);
		testCard.curHealth = 1;	// So the ally will kill it.
		ShadowEraCard hero = new ShadowEraCard(16, 0);
		GameModel.SetHero(hero);
		ShadowEraCard ally = new ShadowEraCard(46, CardSet.Fates, 1);	// Tanner Brabble
		GameModel.AddAlly(ally);
		GameModel.Cast(ally);
		ally.SetTarget(testCard);
		// A health-reducing ability counts too.
		ally.OnUseAbility();
		GameModel.Update(10);	// Update for kill delay.
		
		// Enemy Tanner Brabble is destroyed.
		Assert.True(GameModel.GraveyardContains(ally));
	}
}
