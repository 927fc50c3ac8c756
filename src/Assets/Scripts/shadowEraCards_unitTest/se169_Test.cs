using System.Linq;
using SharpUnit;

public class se169_Test : TestCase
{
    private ShadowEraCard testCard;
    #region Setup/Shutdown 
    public override void SetUp()
    {
        // A fresh GameModel for each test, so state from earlier tests never carries over.
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
    }
    public override void TearDown()
    {
    } // Called for each test
    #endregion

    private static int CARD_NUMBER = 169;

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestCanUseAbility()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero1);
        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero2);
        hero1.SetShadowEnergy(8);
        // Side 0 is the player's side. Cards created with side 1 belong to the enemy.
        GameModel.SetCurSide(0);
        GameModel.availableMana = 10;
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.SetCurSide(0);
        // With an empty enemy graveyard, the ability can't be used.
        Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
        Assert.False(testCard.CanUseAbility());

        //Add cards to AI Player's Graveyard and repeat
        GameModel.SetCurSide(1);
        ShadowEraCard enemyCard0 = new ShadowEraCard(21, 1);
        ShadowEraCard enemyCard1 = new ShadowEraCard(21, 1);
        //Changing the original owner of the cards, which in a real game is done by the game engine
        //so ShadowEraCard.cardNumber can be used to get the type of the cards and of trigger the destory/enchant..etc events.
        //Here originalOwner is different to the ownerside in this testing case, so I forcing the orinalowner the same
        //as ownerside to make test valid.
        enemyCard0.originalOwner = 1;
        enemyCard1.originalOwner = 1;
        // These cards are added while side 1 is current, so they count as the enemy graveyard once
        // side 0 is current again.
        GameModel.AddGraveyard(enemyCard0);
        GameModel.AddGraveyard(enemyCard1);
        GameModel.SetCurSide(0);
        Assert.AreEqual(2, GameModel.EnemyGraveyardCount());
        Assert.True(testCard.CanUseAbility());

        //Adding cards to the hand, which make the hand full, so the ability can not used.
        ShadowEraCard handcard0 = new ShadowEraCard(21, 0);
        ShadowEraCard handcard1 = new ShadowEraCard(21, 0);
        ShadowEraCard handcard2 = new ShadowEraCard(21, 0);
        ShadowEraCard handcard3 = new ShadowEraCard(21, 0);
        ShadowEraCard handcard4 = new ShadowEraCard(21, 0);
        ShadowEraCard handcard5 = new ShadowEraCard(21, 0);
        ShadowEraCard handcard6 = new ShadowEraCard(21, 0);
        // Seven cards fill the hand, and a full hand blocks the ability even with cards in the
        // enemy graveyard.
        GameModel.AddHand(handcard0);
        GameModel.AddHand(handcard1);
        GameModel.AddHand(handcard2);
        GameModel.AddHand(handcard3);
        GameModel.AddHand(handcard4);
        GameModel.AddHand(handcard5);
        GameModel.AddHand(handcard6);
        Assert.AreEqual(7, GameModel.HandCount());
        Assert.False(testCard.CanUseAbility());

    }

    [Test]
    public void TestUse()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero1);
        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero2);
        ShadowEraCard enemyCard0 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyCard0);

        //Changing the original owner of the cards, which in a real game is done by the game engine
        //so ShadowEraCard.cardNumber can be used to get the type of the cards and of trigger the destory/enchant..etc events.
        //Here originalOwner is different to the ownerside in this testing case, so I forcing the orinalowner the same
        //as ownerside to make test valid.
        GameModel.SetCurSide(1);
        ShadowEraCard enemy = new ShadowEraCard(21, 1);
        ShadowEraCard enemy1 = new ShadowEraCard(21, 1);
        enemy.originalOwner = 1;
        enemy1.originalOwner = 1;
        // Added under side 1, these cards are the enemy graveyard after switching back to side 0.
        GameModel.AddGraveyard(enemy);
        GameModel.AddGraveyard(enemy1);
        Assert.AreEqual(2, GameModel.GraveyardCount());
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(0, GameModel.HandCount());
        // Using the ability moves one card from the enemy graveyard to the hand: the hand goes 0→1
        // and the graveyard 2→1.
        testCard.OnUseAbility();
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.EnemyGraveyardCount());

        GameModel.Attack(enemyCard0, hero1);
        // Update advances time so the attack's damage resolves before health is read.
        hero1.Update(5);
        Assert.AreEqual(28, hero1.curHealth);
        GameModel.RemoveItem(testCard);
        // Without the item, the same attacker takes 3 health off (28→25). So the item absorbed
        // part of the first hit.
        GameModel.Attack(enemyCard0, hero1);
        hero1.Update(5);
        Assert.AreEqual(25, hero1.curHealth);
    }

}
