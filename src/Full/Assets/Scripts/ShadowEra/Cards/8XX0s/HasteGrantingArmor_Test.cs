/*
 * SharpUnit tests for the haste armor card. They check durability regained as the hero gains
 * shadow energy, and 5 damage to the hero when the armor is destroyed. They also check haste for
 * allies already in play and for allies arriving after the ability is used.
 */
using SharpUnit;

#pragma warning disable 168
#pragma warning disable 219
public class HasteGrantingArmor_Test : TestCase
{
    ShadowEraCard testCard;
    
    //---------------------------
    // Constructor
    //--------------------------
    public HasteGrantingArmor_Test() {
    }

    //---------------------------
    // SetUp
    //--------------------------
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(139, CardSet.Prophecies);
    }

    //----------------------------
    // TearDown
    //----------------------------
    public override void TearDown()
    {
    }
    
    [SharpUnit.Test]
    public void TestArmorPassive() 
    {
        ShadowEraCard hero0=new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);
        int originalEnergy=hero0.shadowEnergy;
        
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        // Durability is lowered to 3 so the +1 from gained energy stays under the cap of 5.
        testCard.durability=3;
        int originalDurability=testCard.durability;
        
        GameModel.EndTurn();
        GameModel.EndTurn();
        
        // One shadow energy gained over the two turns matches one durability regained.
        Assert.AreEqual(originalEnergy+1, hero0.shadowEnergy);
        Assert.AreEqual(originalDurability+1, testCard.durability);
    }
    
    [SharpUnit.Test]
    public void TestOnDestroyArmor() 
    {
        ShadowEraCard hero0=new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);
        int originalHealth=hero0.curHealth;
        
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        // 99 damage is meant to destroy the armor outright; the hero is expected to lose exactly 5
        // health.
        testCard.Damage(99);
        Assert.AreEqual(originalHealth-5, hero0.curHealth);
    }
    
    [SharpUnit.Test]
    public void TestAbility()
    {
        ShadowEraCard hero=new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        
        ShadowEraCard ally=new ShadowEraCard(21, 0);
        GameModel.AddHand(ally);
        GameModel.Cast(ally);
        Assert.False(ally.CanAttack());
        
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // A second Cast of the armor while it is in play uses the ability, hasting the ally cast
        // earlier.
        GameModel.Cast(testCard);
        
        ShadowEraCard citizen=new ShadowEraCard(21, 0);
        GameModel.AddAlly(citizen);
        ShadowEraCard alreadyOnBoard=new ShadowEraCard(21, 0);
        // alreadyOnBoard passes through the graveyard before AddAlly. Like citizen, it arrives
        // after the ability, so it relies on OnSummoned while usedAbility is still set.
        GameModel.AddGraveyard(alreadyOnBoard);
        GameModel.AddAlly(alreadyOnBoard);
        
        
        Assert.True(ally.CanAttack());
        Assert.True(citizen.CanAttack());
        Assert.True(alreadyOnBoard.CanAttack());
    }
}
