/*
 * Tests that casting the weapon at an attachment removes the attachment from the hero and leaves
 * the weapon in the graveyard.
 */
using SharpUnit;

public class AttachmentDestroyerWeapon_Test : TestCase
{
    private ShadowEraCard testCard;

    public AttachmentDestroyerWeapon_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new ShadowEraCard(148, CardSet.Prophecies);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
        ShadowEraCard owner = new ShadowEraCard( 1, 0 );
        GameModel.SetHero( owner );
        ShadowEraCard enemyHero = new ShadowEraCard( 1, 1 );
        GameModel.SetHero( enemyHero );

        ShadowEraCard curse = new ShadowEraCard( 65, 0 );
        GameModel.AddHand( curse );
        GameModel.Cast( curse );

        // Card 65, cast for side 0, ends up attached to the owner hero, giving exactly one
        // attachment.
        Assert.AreEqual( 1, owner.attachedCards.Count );

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        testCard.SetTarget( curse );
        // OnCast is called directly after SetTarget, so the targeted branch runs.
        testCard.OnCast();

        Assert.AreEqual( 0, owner.attachedCards.Count );
        Assert.True( GameModel.GraveyardContains(testCard) );
    }
}
