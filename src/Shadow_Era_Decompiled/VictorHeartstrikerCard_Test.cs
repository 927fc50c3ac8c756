/*
 * Tests the Victor Heartstriker hero, card 3. They check that the ability sets an enemy ally to 1
 * health and becomes unavailable once no enemy ally remains. They repeat the result after another
 * card has raised that ally's health by 1. They also check the return of card 85 to the hand after
 * it and an enemy ally have both gone to the graveyard.
 */
using SharpUnit;

public class VictorHeartstrikerCard_Test : TestCase {

    private ShadowEraCard testCard;

    private static int CARD_NUMBER = 3;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(3, 0);
        GameModel.SetHero(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestCanUseAbility()
    {
        // The graveyard receives cards 82, 83 and 84 among others, and six cards go into the hand.
        // The test never checks which graveyard card, if any, is returned.
        GameModel.AddGraveyard(new ShadowEraCard(21, 0));
        GameModel.AddGraveyard(new ShadowEraCard(82, 0));
        GameModel.AddGraveyard(new ShadowEraCard(83, 0));
        GameModel.AddGraveyard(new ShadowEraCard(84, 0));
        GameModel.AddGraveyard(new ShadowEraCard(21, 0));
        ShadowEraCard shadowEraCard = new ShadowEraCard(23, 1);
        GameModel.AddAlly(shadowEraCard);
        GameModel.AddHand(new ShadowEraCard(21, 0));
        GameModel.AddHand(new ShadowEraCard(21, 0));
        GameModel.AddHand(new ShadowEraCard(21, 0));
        GameModel.AddHand(new ShadowEraCard(21, 0));
        GameModel.AddHand(new ShadowEraCard(21, 0));
        ShadowEraCard shadowEraCard2 = new ShadowEraCard(21, 0);
        GameModel.AddHand(shadowEraCard2);
        testCard.shadowEnergy = 10;
        Assert.True(testCard.CanUseAbility());
        testCard.SetTarget(shadowEraCard);
        testCard.OnUseAbility();
        // Resetting only the ability-exhausted flag is enough for CanUseAbility to report true
        // again while the ally is present.
        testCard.SetAbilityExhausted(false);
        // Card 23 ends at exactly 1 health, whatever it started with.
        Assert.AreEqual(1, shadowEraCard.curHealth);
        Assert.True(testCard.CanUseAbility());
        // With the only enemy ally removed, the target list is empty and the ability becomes
        // unavailable.
        GameModel.RemoveAlly(shadowEraCard);
        Assert.False(testCard.CanUseAbility());
    }

    [Test]
    public void TestWithKingsPride()
    {
        GameModel.SetHero(new ShadowEraCard(1, 1));
        GameModel.SetCurSide(1);
        // Side 1 casts card 165, which raises its ally's health by 1. After EndTurn, this hero's
        // ability must still bring that ally to exactly 1.
        ShadowEraCard shadowEraCard = new ShadowEraCard(21, 1);
        GameModel.AddAlly(shadowEraCard);
        int curHealth = shadowEraCard.curHealth;
        ShadowEraCard shadowEraCard2 = new ShadowEraCard(165, 1);
        GameModel.AddHand(shadowEraCard2);
        GameModel.Cast(shadowEraCard2);
        Assert.AreEqual(curHealth + 1, shadowEraCard.curHealth);
        GameModel.EndTurn();
        testCard.shadowEnergy = 10;
        GameModel.Cast(testCard);
        testCard.SetTarget(shadowEraCard);
        testCard.OnUseAbility();
        Assert.AreEqual(1, shadowEraCard.curHealth);
    }

    [Test]
    public void TestWithTrap()
    {
        // Card 85 is placed as this side's item. On the other side's turn, casting card 21 and
        // advancing it 5 seconds puts both cards in the graveyard.
        ShadowEraCard shadowEraCard = new ShadowEraCard(85, 0);
        GameModel.AddItem(shadowEraCard);
        GameModel.EndTurn();
        ShadowEraCard shadowEraCard2 = new ShadowEraCard(21, 1);
        GameModel.AddHand(shadowEraCard2);
        GameModel.Cast(shadowEraCard2);
        shadowEraCard2.Update(5f);
        Assert.True(GameModel.GraveyardContains(shadowEraCard2));
        Assert.True(GameModel.GraveyardContains(shadowEraCard));
        // The target this time is card 7 from the Prophecies set, built with the three-argument
        // constructor.
        ShadowEraCard shadowEraCard3 = new ShadowEraCard(7, CardSet.Prophecies, 1);
        GameModel.AddHand(shadowEraCard3);
        GameModel.Cast(shadowEraCard3);
        GameModel.EndTurn();
        testCard.shadowEnergy = 10;
        GameModel.Cast(testCard);
        testCard.SetTarget(shadowEraCard3);
        testCard.OnUseAbility();
        Assert.AreEqual(1, shadowEraCard3.curHealth);
        // Card 85 comes back to the hand, since its number lies in the 81 to 90 range that
        // OnUseAbility accepts.
        Assert.True(GameModel.HandContains(shadowEraCard));
    }
}
