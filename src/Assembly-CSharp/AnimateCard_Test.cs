/*
 * Tests card 143 from the Prophecies set, whose ability turns a targeted item into an ally. Each
 * test builds two heroes, gives the owner ten shadow energy and makes side 0 current. The other
 * tests check how the animated card behaves when further cards are cast on the enemy side, and
 * when a resource-producing item is animated.
 */
using SharpUnit;

public class AnimateCard_Test : TestCase
{
    private ShadowEraCard testCard;

    public AnimateCard_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(143, CardSet.Prophecies);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
        //Spawn heroes
        ShadowEraCard owner = new ShadowEraCard( 5, 0 );
        GameModel.SetHero( owner );
        owner.shadowEnergy = 10;
        ShadowEraCard enemyHero = new ShadowEraCard( 5, 1 );
        GameModel.SetHero( enemyHero );
        GameModel.SetCurSide( 0 );

        ShadowEraCard fullHealth = new ShadowEraCard(76, 0);
        GameModel.AddItem(fullHealth);

        //Update
        fullHealth.Update(5);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // Every card placed in these tests is given an Update call before the test goes on. The
        // same pattern follows each Cast below.
        testCard.Update(5);

        //Test
        testCard.SetTarget(fullHealth);
        testCard.OnUseAbility();

        // After conversion the former item must be typed as an ally, with 4 current health and 2
        // attack.
        Assert.True(fullHealth.cardType == CardTypeEnum.Ally);
        Assert.AreEqual(fullHealth.curHealth, 4);
        Assert.AreEqual(fullHealth.attack, 2);
    }

    [Test]
    public void TestWithDeathTrap()
    {
        //Spawn heroes
        ShadowEraCard owner = new ShadowEraCard( 5, 0 );
        GameModel.SetHero( owner );
        owner.shadowEnergy = 10;
        ShadowEraCard enemyHero = new ShadowEraCard( 5, 1 );
        GameModel.SetHero( enemyHero );
        GameModel.SetCurSide( 0 );

        ShadowEraCard fullHealth = new ShadowEraCard(76, 0);
        GameModel.AddItem(fullHealth);

        //Update
        fullHealth.Update(5);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.Update(5);

        // Card 85 is cast for side 1, the opposite side from the item that will be animated.
        ShadowEraCard deathTrap = new ShadowEraCard(85, 1 );
        GameModel.AddHand( deathTrap );
        GameModel.Cast( deathTrap );

        //Test
        testCard.SetTarget(fullHealth);
        testCard.OnUseAbility();

        // The enemy card is updated after the ability fires. The test then expects it still to be
        // among the items and the animated ally to be unchanged: still an ally, 4 health, 2
        // attack.
        deathTrap.Update( 5.0f );

        Assert.True( GameModel.ItemsContains( deathTrap ) );
        Assert.True(fullHealth.cardType == CardTypeEnum.Ally);
        Assert.AreEqual(fullHealth.curHealth, 4);
        Assert.AreEqual(fullHealth.attack, 2);
    }

    [Test]
    public void TestWithVoiceOfWinter()
    {
        //Spawn heroes
        ShadowEraCard owner = new ShadowEraCard( 5, 0 );
        GameModel.SetHero( owner );
        owner.shadowEnergy = 10;
        ShadowEraCard enemyHero = new ShadowEraCard( 5, 1 );
        GameModel.SetHero( enemyHero );
        GameModel.SetCurSide( 0 );

        ShadowEraCard fullHealth = new ShadowEraCard(76, 0);
        GameModel.AddItem(fullHealth);

        //Update
        fullHealth.Update(5);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.Update(5);

        // Card 190 is cast for the enemy side before the ability is used.
        ShadowEraCard voiceOfWinter = new ShadowEraCard(190, 1 );
        GameModel.AddHand( voiceOfWinter );
        GameModel.Cast( voiceOfWinter );

        //Test
        testCard.SetTarget(fullHealth);
        testCard.OnUseAbility();

        // A frozen countdown of 0 shows that the newly animated ally was not frozen by the enemy
        // card.
        Assert.AreEqual( 0.0f, fullHealth.frozenCountdown);
    }

    [Test]
    public void TestWithThoughtfulInvestment()
    {
        //Spawn heroes
        ShadowEraCard owner = new ShadowEraCard( 5, 0 );
        GameModel.SetHero( owner );
        owner.shadowEnergy = 10;
        ShadowEraCard enemyHero = new ShadowEraCard( 5, 1 );
        GameModel.SetHero( enemyHero );
        GameModel.SetCurSide( 0 );

        ShadowEraCard investment = new ShadowEraCard(129, CardSet.Prophecies);
        GameModel.AddHand( investment );
        GameModel.Cast( investment );
        // Casting card 129 leaves the resource count at 0. After two EndTurn calls the count is 1.
        Assert.AreEqual( 0, GameModel.ResourcesCount() );

        GameModel.EndTurn();
        GameModel.EndTurn();

        Assert.AreEqual( 1, GameModel.ResourcesCount() );

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.Update(5);

        //Test
        testCard.SetTarget(investment);
        testCard.OnUseAbility();

        // Animating the item adds one ally, and the resource count stays at 1.
        Assert.AreEqual( 1, GameModel.AlliesCount() );
        Assert.AreEqual( 1, GameModel.ResourcesCount() );


        // A second copy repeats the cycle. The resource count is 1 after casting and 2 after two
        // more EndTurn calls.
        ShadowEraCard investment2 = new ShadowEraCard(129, CardSet.Prophecies);
        GameModel.AddHand( investment2 );
        GameModel.Cast( investment2 );
        Assert.AreEqual( 1, GameModel.ResourcesCount() );

        GameModel.EndTurn();
        GameModel.EndTurn();

        Assert.AreEqual( 2, GameModel.ResourcesCount() );

        //Test it moves to the new resource
        testCard.SetTarget(investment);
        testCard.OnUseAbility();

        // The ability is used again on the first card, and the test expects two allies and two
        // resources.
        Assert.AreEqual( 2, GameModel.AlliesCount() );
        Assert.AreEqual( 2, GameModel.ResourcesCount() );
    }
}
