/*
 * SharpUnit test for the ally-kill armor. Side 0's hero attacks an enemy ally left at 1 health,
 * and the test expects exactly one card drawn after the attack plays out.
 */
using SharpUnit;

#pragma warning disable 168
#pragma warning disable 219
public class DrawOnAllyKillArmor_Test : TestCase
{
    ShadowEraCard testCard;
    
    //---------------------------
    // Constructor
    //--------------------------
    public DrawOnAllyKillArmor_Test() {
    }

    //---------------------------
    // SetUp
    //--------------------------
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(137, CardSet.Prophecies);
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
        ShadowEraCard hero0=new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        ShadowEraCard hero1=new ShadowEraCard(5, 1);
        GameModel.SetHero(hero1);
        
        ShadowEraCard enemy1=new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemy1);
        // Health 1 makes any hit of at least 1 damage count as lethal in OnDamage.
        enemy1.curHealth=1;
        
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        // Card 196 is cast before the attack; the single deck card added earlier is the one the
        // armor's draw can take.
        ShadowEraCard spell=new ShadowEraCard(196, 0);
        GameModel.AddHand(spell);
        GameModel.Cast(spell);
        
        GameModel.Attack(hero0, enemy1);
        
        // The hand is counted only after GameModel.Update(20f) has advanced the game.
        GameModel.Update(20f);
        Assert.AreEqual(1, GameModel.HandCount());
    }
}
