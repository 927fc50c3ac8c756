/*
 * Buffs an ally through testCard and checks that testCard survives until EndTurn, after which it
 * is expected in the graveyard.
 */
using SharpUnit;

public class SacrificialMentorCard_Test : TestCase {
    ShadowEraCard testCard;

    public SacrificialMentorCard_Test() {}

    public override void SetUp () {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(1, CardSet.Prophecies, 0);
    }

    public override void TearDown () {}

    [Test]
    public void TestAbility() {
        GameModel.AddAlly(testCard);
        ShadowEraCard target = new ShadowEraCard(21, 0);
        GameModel.AddAlly(target);
        int exAtkValue = target.attack;
        int exHealthValue = target.maxHealth;
        testCard.SetTarget(target);
        testCard.OnUseAbility();
        testCard.Update(3);
        Assert.AreEqual(exAtkValue + 1, target.attack);
        Assert.AreEqual(exHealthValue + 1, target.maxHealth);
        // Using the ability alone must not destroy testCard.
        Assert.False(GameModel.GraveyardContains(testCard));
        GameModel.EndTurn();
        testCard.Update(3);
        Assert.True(GameModel.GraveyardContains(testCard));
    }
}
