/*
 * SharpUnit tests for the shield armor card. One checks that a shielded ally loses no health when
 * an enemy ally attacks it. The other checks the shielded ally's health after a side-1 hero uses
 * its ability on it.
 */
using SharpUnit;

#pragma warning disable 168
#pragma warning disable 219
public class ShieldAllyArmor_Test : TestCase
{
    ShadowEraCard testCard;
    
    //---------------------------
    // Constructor
    //--------------------------
    public ShieldAllyArmor_Test() {
    }

    //---------------------------
    // SetUp
    //--------------------------
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(138, CardSet.Prophecies);
    }

    //----------------------------
    // TearDown
    //----------------------------
    public override void TearDown()
    {
    }
    
    [SharpUnit.Test]
    public void TestTargetTakeNoDamage()
    {
        GameModel.SetHero(new ShadowEraCard(7, 0));

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        ShadowEraCard ally=new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);
        int allyHealth=ally.curHealth;
        
        // Setting the target and calling OnUseAbility directly assigns usedOn without going
        // through GameModel.Cast.
        testCard.SetTarget(ally);
        testCard.OnUseAbility();
        
        ShadowEraCard allyEnemy=new ShadowEraCard(21, 1);
        GameModel.AddAlly(allyEnemy);
        
        GameModel.Attack(allyEnemy, ally);
        Assert.AreEqual(allyHealth, ally.curHealth);
    }
    
    
    [SharpUnit.Test]
    public void TestWithBanebow() 
    {
        GameModel.SetHero(new ShadowEraCard(1, 0));
        ShadowEraCard hero=new ShadowEraCard(13, 1);
        GameModel.SetHero(hero);
        
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        ShadowEraCard ally=new ShadowEraCard(21, 0);
        GameModel.AddAlly(ally);
        testCard.SetTarget(ally);
        testCard.OnUseAbility();
        
        // Card 13's hero gets 10 shadow energy before Cast is used to trigger its ability on the
        // ally.
        hero.shadowEnergy=10;
        GameModel.Cast(hero);
        hero.SetTarget(ally);
        hero.OnUseAbility();
        
        // The test expects the shielded ally to end 2 below its max health after that hero
        // ability.
        Assert.AreEqual(ally.maxHealth-2, ally.curHealth);
    }
}
