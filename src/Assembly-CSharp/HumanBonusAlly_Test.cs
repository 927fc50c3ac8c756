/*
 * Tests the ally's attack bonus from friendly allies and its resistance to incapacitation. It also
 * tests that abilities of enemy cards 21 and 50 still distract it or turn it to stone.
 */
using SharpUnit;

public class HumanBonusAlly_Test : TestCase
{
    private ShadowEraCard testCard;

    public HumanBonusAlly_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(151, CardSet.Prophecies);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestIncreaseAttack()
    {
		GameModel.AddAlly( testCard );
		int startAttack = testCard.attack;

		ShadowEraCard target = new ShadowEraCard( 21, 0 );
		GameModel.AddAlly( target );

		// One friendly ally gives +1, and a second gives +2.
		Assert.AreEqual( startAttack + 1, testCard.attack );

		ShadowEraCard target2 = new ShadowEraCard( 22, 0 );
		GameModel.AddAlly( target2 );

		Assert.AreEqual( startAttack + 2, testCard.attack );

		ShadowEraCard target3 = new ShadowEraCard( 22, 1 );
		GameModel.AddAlly( target3 );

		// An ally on side 1 leaves the bonus at +2, because only the owner's side is counted.
		Assert.AreEqual( startAttack + 2, testCard.attack );
    }

    [Test]
    public void TestCantBeIncapacitated()
    {
        GameModel.AddAlly( testCard );

        ShadowEraCard card = new ShadowEraCard( 82, 1 );
        card.SetTarget( testCard );
        // Card 82 is applied directly through SetTarget and OnCast.
        card.OnCast();

		// The poison lands, but the disabled countdown stays at 0.
		Assert.True( testCard.isPoisoned );
		Assert.AreEqual( 0, testCard.disabledCountdown );
    }

    [Test]
    public void TestWithJasmine()
    {
        GameModel.AddAlly( testCard );

        ShadowEraCard card = new ShadowEraCard( 21, 1 );
        GameModel.AddAlly( card );
        // The enemy ally is unexhausted, and EndTurn runs before its ability is used.
        card.SetExhausted( false );

        GameModel.EndTurn();
        GameModel.Cast( card );
        card.SetTarget( testCard );
        card.OnUseAbility();

        // A positive countdown shows that this effect still applies, unlike the disabling in the
        // previous test.
        Assert.True( testCard.distractedCountdown > 0 );
    }

    [Test]
    public void TestWithMedusil()
    {
        GameModel.AddAlly( testCard );

        ShadowEraCard card = new ShadowEraCard( 50, 1 );
        GameModel.AddAlly( card );
        card.SetExhausted( false );

        GameModel.EndTurn();
        GameModel.Cast( card );
        card.SetTarget( testCard );
        card.OnUseAbility();

        Assert.True( testCard.stonedCountdown > 0 );
    }
}
