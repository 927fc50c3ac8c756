/*
 * Tests that the hero's ability adds 1 attack to an ally, that the bonus is gone once the ally
 * dies, and that the bonus does not come back after a reviving card returns the ally to hand and
 * it is cast again.
 */
using UnityEngine;
using SharpUnit;

public class sf003_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(3, CardSet.Fates, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{

	}
	
	
	[Test]
	public void TestAbilityWhenRevived()
	{
		ShadowEraCard ally = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally);
		int oldAttack = ally.attack;
		
		ShadowEraCard revive = new ShadowEraCard(137, CardSet.Fates, 0);
		GameModel.AddHand(revive);
		testCard.shadowEnergy = 10;
		GameModel.Cast(testCard);
		testCard.SetTarget(ally);
		testCard.OnUseAbility();
		
		Assert.AreEqual(oldAttack+1, ally.attack);
		
		// Lethal damage followed by an Update, after which the ally is expected in the graveyard.
		ally.Damage(99);
		ally.Update(5.0f);
		
		Assert.True(GameModel.GraveyardContains(ally));
		Assert.AreEqual(oldAttack, ally.attack);
		
		// Casts the reviving card on the dead ally, which is expected to move it from the
		// graveyard to hand.
		GameModel.Cast(revive);
		revive.SetTarget(ally);
		revive.OnCast();
		
		Assert.True(GameModel.HandContains(ally));
		Assert.False(GameModel.GraveyardContains(ally));
		GameModel.Cast(ally);
		Assert.AreEqual(oldAttack, ally.attack);
	}
}
