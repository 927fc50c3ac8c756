/*
 * Tests that the hero stays ready through three attacks and is exhausted by the fourth. Also tests
 * that destroying the weapon draws a card for its owner.
 */
using SharpUnit;

public class RogueExhaustWeapon_Test : TestCase
{
    private ShadowEraCard testCard;

    public RogueExhaustWeapon_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(150, CardSet.Prophecies);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestValidTargets()
    {
       ShadowEraCard owner = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( owner );
        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.False( owner.isExhausted );
        // Attacks one to three leave attackCount below 4, so owner.isExhausted stays false.
        GameModel.Attack( owner, enemyHero );
        Assert.False( owner.isExhausted );
        GameModel.Attack( owner, enemyHero );
        Assert.False( owner.isExhausted );
        GameModel.Attack( owner, enemyHero );
        Assert.False( owner.isExhausted );
        GameModel.Attack( owner, enemyHero );
        Assert.True( owner.isExhausted );
    }

    [Test]
    public void TestDestroyed()
    {
        ShadowEraCard owner = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( owner );

        // A single deck card gives the destruction draw something to take.
        GameModel.AddDeck( new ShadowEraCard( 21, 0 ));

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        testCard.Damage( 99 );

        // The expected count of 1 is the card drawn when 99 damage destroys the weapon.
        Assert.AreEqual( 1, GameModel.HandCount() );
    }
}
