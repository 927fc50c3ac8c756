/*
 * SharpUnit tests for the draining armor card, each starting from a fresh GameModel. They check
 * the per-turn health loss, the ability's damage and draws, and the draws caused by shadow energy
 * use on the other side, from a hero ability or from aldmorConduit. They also check that the
 * ability is still offered at low shadow energy.
 */
using SharpUnit;

#pragma warning disable 168
#pragma warning disable 219
public class DrainingArmor_Test : TestCase
{
    ShadowEraCard testCard;
    
    //---------------------------
    // Constructor
    //--------------------------
    public DrainingArmor_Test() {
    }

    //---------------------------
    // SetUp
    //--------------------------
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(140, CardSet.Prophecies);
    }

    //----------------------------
    // TearDown
    //----------------------------
    public override void TearDown()
    {
    }
    
    [SharpUnit.Test]
    public void TestHeroTakeDamageEveryTurn() 
    {
        ShadowEraCard hero=new ShadowEraCard(5, 0);
        GameModel.SetHero(hero);
        int originalBaneBowHealth=hero.curHealth;
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        // The two EndTurn calls pass one turn to each side, and the test expects a loss of exactly
        // 1.
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(originalBaneBowHealth-1, hero.curHealth);
    }
    
    [SharpUnit.Test]
    public void TestUseAbility() 
    {
        // Three deck cards are queued first so the two draws from the ability have cards to take.
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        
        ShadowEraCard hero=new ShadowEraCard(5, 0);
        GameModel.SetHero(hero);
        int originalBaneBowHealth=hero.curHealth;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        // Casting the armor again while it is in play triggers its ability: 2 damage to the hero
        // and two draws. That leaves 2 cards in hand, since the armor itself has already left the
        // hand.
        GameModel.Cast(testCard);
        
        Assert.AreEqual(originalBaneBowHealth-2, hero.curHealth);
        Assert.AreEqual(2, GameModel.HandCount());
    }
    
    [SharpUnit.Test]
    public void TestDrawOnUsedShadowEnergy() 
    {
        ShadowEraCard hero=new ShadowEraCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy=10;
        
        ShadowEraCard hero1=new ShadowEraCard(5, 1);
        GameModel.SetHero(hero1);
        hero1.shadowEnergy=10;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        
        // Side 0's hero spends shadow energy on side 0's own turn, so the armor draws nothing and
        // the hand stays empty.
        GameModel.Cast(hero);
                Assert.AreEqual(0, GameModel.HandCount());
        GameModel.EndTurn();
        // After EndTurn, side 1's hero spends energy; from side 1's view the armor owner is the
        // enemy, whose hand grows by two.
        GameModel.Cast(hero1);
        Assert.AreEqual(2, GameModel.EnemyHandCount());
    }
    
    [SharpUnit.Test]
    public void TestDrawOnUsedShadowEnergyAldmorConduit() 
    {
        ShadowEraCard hero=new ShadowEraCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy=10;
        
        ShadowEraCard aldmorConduit=new ShadowEraCard(125, CardSet.Prophecies, 0);
        GameModel.AddItem(aldmorConduit);
        
        ShadowEraCard hero1=new ShadowEraCard(5, 1);
        GameModel.SetHero(hero1);
        hero1.shadowEnergy=10;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        
        GameModel.Cast(hero);
        Assert.AreEqual(0, GameModel.HandCount());
        GameModel.EndTurn();
        // aldmorConduit, owned by side 0, is cast during side 1's turn, and the test expects two
        // draws from that. The enemy conduit then adds two more, for 4.
        GameModel.Cast(aldmorConduit);
        Assert.AreEqual(2, GameModel.EnemyHandCount());
        
        ShadowEraCard enemyConduit=new ShadowEraCard(125, CardSet.Prophecies, 1);
        GameModel.AddItem(enemyConduit);
        GameModel.Cast(enemyConduit);
        
        Assert.AreEqual(4, GameModel.EnemyHandCount());
    }
    
    
    [SharpUnit.Test]
    public void TestCantUseAbility() 
    {
        ShadowEraCard hero=new ShadowEraCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy=1;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        GameModel.AddDeck(new ShadowEraCard(21, 0));
        
        // Activating the action state and collecting action-ready cards rebuilds highlightedCards;
        // with a zero-cost ability the armor stays listed even at 1 shadow energy.
        GameModel.GameStateActivate(GameState.GameStateType.action);
        GameModel.GetActionReadyCards();
        
        Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));
    }
}
