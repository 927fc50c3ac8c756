/*
 * Checks that card 60's ability cuts side 0's Trap costs by 10 for the next card cast.
 */
using UnityEngine;
using SharpUnit;

public class TrapCostReductionAlly_Test : TestCase
{
    
	ShadowEraCard testCard;
    
    public TrapCostReductionAlly_Test()
    {
		
    }
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(60, CardSet.Prophecies);
	}
	
	public override void TearDown(){
		
	}
	
	[Test]
    public void SampleTest()
    {
		ShadowEraCard hero = new ShadowEraCard(3, 0);
		GameModel.SetHero (hero);
		
		ShadowEraCard hero2 = new ShadowEraCard(3, 1);
		GameModel.SetHero (hero2);
		
		ShadowEraCard snake = new ShadowEraCard(85, 0);
		
		GameModel.AddHand( snake );
		
		ShadowEraCard crystal = new ShadowEraCard(21, 0);
		GameModel.AddResource( crystal );
		ShadowEraCard crystal2 = new ShadowEraCard(21, 0);
		GameModel.AddResource( crystal2 );
		ShadowEraCard crystal3 = new ShadowEraCard(21, 0);
		GameModel.AddResource( crystal3 );
		ShadowEraCard crystal4 = new ShadowEraCard(21, 0);
		GameModel.AddResource( crystal4 );
		ShadowEraCard crystal5 = new ShadowEraCard(21, 0);
		GameModel.AddResource( crystal5 );
		ShadowEraCard crystal6 = new ShadowEraCard(21, 0);
		GameModel.AddResource( crystal6 );
		
		// Six resources on side 0 give 6 mana.
		GameModel.SetCurSide(0);
		GameModel.UpdateAvailableMana();
		
		Assert.AreEqual (6, GameModel.availableMana);
		
		GameModel.AddAlly( this.testCard );
		
		// Casting the ally already in play uses its ability, which sets usedAbility.
		GameModel.Cast(this.testCard);
		
		// With usedAbility set, GetSummoningCostIncrease gives -10 to side 0's Trap cards, and
		// OnCardCast then clears the flag. The expected 4 is 2 below 6, the same as AbilityCost.
		// Unlike HiddenAllyCard, this ally does not set usesShadowEnergy.
		GameModel.Cast (snake);
		
		Assert.AreEqual(4, GameModel.availableMana);
		
	}
	
}
