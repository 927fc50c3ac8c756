using UnityEngine;
using SharpUnit;

public class sf005_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(5, CardSet.Fates, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{

	}
	
	/// <summary>
	/// Shields a damaged phoenix. It is expected to stay in play on fire with max health 5, then
	/// lose exactly 1 health to the next hit.
	/// </summary>
	[Test]
	public void TestAbilityWithPhoenixUrigon()
	{
		//create the phoenix and add it to play
		ShadowEraCard card = new ShadowEraCard(80, CardSet.Fates, 1);
		GameModel.AddAlly(card);
		Assert.AreEqual(4, card.maxHealth);

		//damage the phoenix
		card.Damage(3);
		
		//update it, to set it on fire
		card.Update(5.0f);
		
		//cast garth revealsoul
		testCard.shadowEnergy = 10;
		GameModel.Cast(testCard);
		testCard.SetTarget(card);
		testCard.OnUseAbility();
		
		card.Update(5.0f);
		Assert.True(GameModel.AlliesContains(card));
		Assert.True(card.isOnFire);
		
		//the phoenix's revived max health is increased by reduction card.maxHealth == 5
		Assert.AreEqual(5, card.maxHealth);
		
		card.Damage(1);
		//phoenix revived max health should not have gone down, 
		Assert.AreEqual(card.maxHealth-1, card.curHealth);
	}
}
