/*
 * SharpUnit tests for the relocating armor card, each casting card 65 as an attachment on a hero.
 * They check that the attachment moves to side 0's hero and that its +10 health moves with it.
 * They also check that a hero already holding a copy is not offered as a destination.
 */
using SharpUnit;

#pragma warning disable 168
#pragma warning disable 219
public class RelocatingArmor_Test : TestCase
{
    ShadowEraCard testCard;
    
    //---------------------------
    // Constructor
    //--------------------------
    public RelocatingArmor_Test() {
    }

    //---------------------------
    // SetUp
    //--------------------------
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(136, CardSet.Prophecies);
    }

    //----------------------------
    // TearDown
    //----------------------------
    public override void TearDown()
    {
    }
    
    [SharpUnit.Test]
    public void TestMoveAttachment() 
    {
        ShadowEraCard hero0=new ShadowEraCard(19, 0);
        GameModel.SetHero(hero0);
        
        ShadowEraCard hero1=new ShadowEraCard(1, 1);
        GameModel.SetHero(hero1);
        
        ShadowEraCard attachment=new ShadowEraCard(65, 1);
        // Side 1 is made current so the attachment is cast by its owner and lands on hero1.
        GameModel.SetCurSide(1);
        GameModel.AddHand(attachment);
        
        GameModel.Cast(attachment);
        Assert.True(hero1.attachedCards.Contains(attachment));
        
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        // Targets are set in stage order, attachment first and then the new host, and OnUseAbility
        // is called directly.
        testCard.SetTarget(attachment);
        testCard.SetTarget(hero0);
        testCard.OnUseAbility();
        Assert.True(hero0.attachedCards.Contains(attachment));
    }
    
    [SharpUnit.Test]
    public void TestWithEnrage() 
    {
        ShadowEraCard hero0=new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);
        int hero0BaseHealth=hero0.curHealth;
        
        ShadowEraCard hero1=new ShadowEraCard(1, 1);
        GameModel.SetHero(hero1);
        
        ShadowEraCard attachment=new ShadowEraCard(65, 1);
        GameModel.SetCurSide(1);
        GameModel.AddHand(attachment);
        
        GameModel.Cast(attachment);
        Assert.True(hero1.attachedCards.Contains(attachment));
        // Both heroes are card 1, so hero0's starting health is also hero1's baseline; card 65
        // adds 10 to its host.
        Assert.AreEqual(hero0BaseHealth+10, hero1.curHealth);
        
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        testCard.SetTarget(attachment);
        testCard.SetTarget(hero0);
        testCard.OnUseAbility();
        
        // Health is checked only after the action state has been activated.
        GameModel.GameStateActivate(GameState.GameStateType.action);
        
        Assert.True(hero0.attachedCards.Contains(attachment));
        // After the move the +10 has left hero1 and now sits on hero0.
        Assert.AreEqual(hero0BaseHealth, hero1.curHealth);
        Assert.AreEqual(hero0BaseHealth+10, hero0.curHealth);
    }
    
    [SharpUnit.Test]
    public void TestMultipleHeroAttachments() 
    {
        ShadowEraCard hero0=new ShadowEraCard(1, 0);
        GameModel.SetHero(hero0);
        int hero0BaseHealth=hero0.curHealth;
        
        ShadowEraCard hero1=new ShadowEraCard(1, 1);
        GameModel.SetHero(hero1);
        
        ShadowEraCard attachment0=new ShadowEraCard(65, 0);
        GameModel.AddHand(attachment0);
        
        GameModel.Cast(attachment0);
        Assert.True(hero0.attachedCards.Contains(attachment0));
        
        ShadowEraCard attachment1=new ShadowEraCard(65, 1);
        GameModel.SetCurSide(1);
        GameModel.AddHand(attachment1);
        
        GameModel.Cast(attachment1);
        Assert.True(hero1.attachedCards.Contains(attachment1));
        
        Assert.AreEqual(hero0BaseHealth+10, hero0.curHealth);
        Assert.AreEqual(hero0BaseHealth+10, hero1.curHealth);
        
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // attachment0 sits on its owner's own hero, so GameModel.GetHero() (hero0 on side 0's
        // turn) is the only candidate. hero0 already holds a card 65, so no targets remain.
        testCard.SetTarget(attachment0);
        
        Assert.AreEqual(0, testCard.GetAbilityTargets().Count);
    }
}
