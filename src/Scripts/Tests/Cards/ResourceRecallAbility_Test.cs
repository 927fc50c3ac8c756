/*
 * Checks card 62: the first resource goes back to hand, the hero gains 1 Shadow Energy, and a new
 * resource keeps the resource count level.
 */
using UnityEngine;
using SharpUnit;

public class ResourceRecallAbility_Test : TestCase
{
    
	ShadowEraCard testCard;
    
    public ResourceRecallAbility_Test()
    {
		
    }
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(62, CardSet.Prophecies);
	}
	
	public override void TearDown(){
		
	}
	
	[Test]
    public void TestUse()
    {
		GameModel.SetCurSide(0);
		
		ShadowEraCard aqua1 = new ShadowEraCard(22, 0);
		ShadowEraCard fire1 = new ShadowEraCard(26, 0);
		ShadowEraCard grav1 = new ShadowEraCard(47, 0);
		GameModel.AddResource(aqua1);
		GameModel.AddResource(fire1);
		GameModel.AddResource(grav1);
		
		Assert.AreEqual(3, GameModel.ResourcesCount());
		Assert.AreEqual(0, GameModel.HandCount());
		
		// A hero is needed because OnCast reads and sets GetHero's shadow energy.
		ShadowEraCard leafSigil = new ShadowEraCard(5, 0);
		GameModel.SetHero(leafSigil);
		
		int shadEnergy = leafSigil.shadowEnergy;
		
		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		
		leafSigil.Update(5f);
		
		// aqua1 was added first, so it is resource 0 and lands in hand. Three minus one, plus the
		// one from CreateResource, leaves 3.
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(aqua1));
		Assert.AreEqual(shadEnergy + 1, leafSigil.shadowEnergy);
		Assert.AreEqual(3, GameModel.ResourcesCount());
		
	}
	
}
