/*
 * SharpUnit test for the durability drain weapon. Side 1 plays armor card 164, then side 0 casts
 * the weapon and uses its ability on that armor, which must lose exactly 2 durability.
 */
using SharpUnit;

#pragma warning disable 168
#pragma warning disable 219
public class DurabilityDrainWeapon_Test : TestCase
{
    ShadowEraCard testCard;
    
    //---------------------------
    // Constructor
    //--------------------------
    public DurabilityDrainWeapon_Test() {
    }

    //---------------------------
    // SetUp
    //--------------------------
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(142, CardSet.Prophecies);
    }

    //----------------------------
    // TearDown
    //----------------------------
    public override void TearDown()
    {
    }
    
    [SharpUnit.Test]
    public void TestAbility()
    {
        ShadowEraCard hero=new ShadowEraCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy=10;
        
        ShadowEraCard hero1=new ShadowEraCard(5, 1);
        GameModel.SetHero(hero1);
        // Side 1 is made current so the armor is cast for its owner; EndTurn then hands play to
        // side 0 for the weapon.
        GameModel.SetCurSide(1);
        
        ShadowEraCard alEthericBulwarks=new ShadowEraCard(164, 1);
        GameModel.AddHand(alEthericBulwarks);
        GameModel.Cast(alEthericBulwarks);
        
        int originalArmotDurability=alEthericBulwarks.durability;
        
        GameModel.EndTurn();
        
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.Update(5f);
        
        // The ability is invoked directly with a set target, not through GameModel.Cast. The -2
        // expectation holds only if the armor started with at least 2 durability.
        testCard.SetTarget(alEthericBulwarks);
        testCard.OnUseAbility();
        
        Assert.AreEqual(originalArmotDurability-2, alEthericBulwarks.durability);
    }
}
