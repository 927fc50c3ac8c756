/*
 * SharpUnit test for the bow weapon card. SetUp builds a fresh GameModel and the card under test.
 * TestAbility arranges resource counts so the enemy outnumbers the caster, then checks that
 * casting grants the +1 attack and +1 durability bonus.
 */
using SharpUnit;

#pragma warning disable 168
#pragma warning disable 219
public class BowWeapon_Test : TestCase
{
    ShadowEraCard testCard;
    
    //---------------------------
    // Constructor
    //--------------------------
    public BowWeapon_Test() {
    }

    //---------------------------
    // SetUp
    //--------------------------
    public override void SetUp()
    {
        // Replacing the static model gives every test an empty game, so state from an earlier test
        // cannot leak in.
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(141, CardSet.Prophecies);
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
        ShadowEraCard hero0=new ShadowEraCard(4, 0);
        GameModel.SetHero(hero0);
        ShadowEraCard hero1=new ShadowEraCard(4, 1);
        GameModel.SetHero(hero1);
        
        ShadowEraCard deck0=new ShadowEraCard(21, 0);
        GameModel.AddDeck(deck0);
        ShadowEraCard deck1=new ShadowEraCard(21, 0);
        GameModel.AddDeck(deck1);
        
        GameModel.SetCurSide(0);
        // Side 0 gets three resources, then after EndTurn side 1 gets four, so the enemy count
        // exceeds the caster's and the bonus condition holds.
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.AddResource(new ShadowEraCard(21, 0));
        GameModel.EndTurn();
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.AddResource(new ShadowEraCard(21, 1));
        GameModel.EndTurn();
        
        // Baselines are read before the cast, so the assertions measure only the change that
        // casting makes.
        int originalDurability=testCard.durability;
        int originalAttack=testCard.attack;
        
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        testCard.Update(5f);
        
        Assert.AreEqual(originalDurability+1, testCard.durability);
        Assert.AreEqual(originalAttack+1, testCard.attack);
    }
}
