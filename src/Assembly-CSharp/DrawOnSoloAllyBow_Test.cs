/*
 * Tests three things: the bow's end-of-turn draw, that its hero can target a stealthed enemy ally,
 * and that with card 61 in play an enemy ally stays off the attack list even though the bow is
 * equipped.
 */
using System.Collections.Generic;
using SharpUnit;

public class DrawOnSoloAllyBow_Test : TestCase
{
    private ShadowEraCard testCard;

    public DrawOnSoloAllyBow_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(145, CardSet.Prophecies);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
		ShadowEraCard owner = new ShadowEraCard( 4, 0 );
		GameModel.SetHero( owner );
		ShadowEraCard enemy = new ShadowEraCard( 4, 1 );
		GameModel.SetHero( enemy );

		ShadowEraCard drawCard = new ShadowEraCard( 21, 0 );
		// One deck card gives the draw something to take, and one ally gives exactly the count the
		// bow checks for.
		GameModel.AddDeck( drawCard );
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );

		GameModel.SetCurSide( 0 );
		// beforeCount is read before the bow enters the hand.
		int beforeCount = GameModel.HandCount();
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.Update(5.0f);

		Assert.AreEqual( 1, GameModel.AlliesCount() );
		GameModel.EndTurn();
		// After EndTurn, the owner's hand is read through EnemyHandCount. It is expected to be one
		// card larger, and that extra card is the draw.
		Assert.AreEqual( beforeCount + 1, GameModel.EnemyHandCount() );
    }

    [Test]
    public void TestIgnoresStealth()
    {
        ShadowEraCard owner = new ShadowEraCard( 4, 0 );
        GameModel.SetHero( owner );
        ShadowEraCard enemy = new ShadowEraCard( 4, 1 );
        GameModel.SetHero( enemy );

        // Card 29 is an enemy ally that this test treats as stealthed.
        ShadowEraCard stealthAlly = new ShadowEraCard( 29, 1 );
        GameModel.AddAlly( stealthAlly );

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // Confirms that the cast equipped the bow before attack targets are gathered.
        Assert.True( GameModel.GetWeapon(owner) == testCard );

        List<ShadowEraCard> list = GameModel.GetAttackTargets(owner);
        Assert.True( list.Contains(stealthAlly) );
    }

    [Test]
    public void TestWithValiantDefender()
    {
        // Card 61 is added as an enemy item before either hero is set.
        ShadowEraCard attached = new ShadowEraCard( 61, 1 );
        GameModel.AddItem( attached );

        ShadowEraCard owner = new ShadowEraCard( 4, 0 );
        GameModel.SetHero( owner );
        ShadowEraCard enemy = new ShadowEraCard( 4, 1 );
        GameModel.SetHero( enemy );

        ShadowEraCard target = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( target );

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.True( GameModel.GetWeapon(owner) == testCard );

        List<ShadowEraCard> list = GameModel.GetAttackTargets(owner);
        // Unlike the stealth case, the bow does not bring this ally back onto the target list.
        Assert.False( list.Contains(target) );
    }
}
