/*
 * Checks that card 49 regains 1 health on side 0's turns until it is back at its maximum of 4. It
 * also checks that the card still dies when poison and damage outrun that healing. The card is
 * placed on side 0 and each side gets a hero. The tests step through turns with EndTurn and read
 * CurSide to see whose turn it is.
 */
using SharpUnit;

public class se049_Test : TestCase
{
    private static int CARD_NUMBER = 49;

    private ShadowEraCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);
        GameModel.AddAlly(testCard);

        //for sides 0 and 1
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);

        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero2);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestRegenerate()
    {
        // Trace: 4 health, a hit for 2 leaves 2; side 1's turn keeps it at 2 and side 0's turn
        // makes it 3. The next pair of turns makes it 4, and two more rounds keep it capped at 4.
        Assert.AreEqual(4, testCard.curHealth);

        testCard.Damage(2);
        Assert.AreEqual(2, testCard.curHealth);

        //effects are individual per play. 0 = player turn, 1 = enemy turn
        GameModel.EndTurn();
        
        Assert.AreEqual(1, GameModel.CurSide());
        Assert.AreEqual(2, testCard.curHealth);

        //0's turn, +1 health to card
        GameModel.EndTurn();

        Assert.AreEqual(0, GameModel.CurSide());
        Assert.AreEqual(3, testCard.curHealth);

        GameModel.EndTurn();
        
        Assert.AreEqual(1, GameModel.CurSide());
        Assert.AreEqual(3, testCard.curHealth);
        
        GameModel.EndTurn();
        
        Assert.AreEqual(0, GameModel.CurSide());
        Assert.AreEqual(4, testCard.curHealth);

        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(4, testCard.curHealth);
    }

    [Test]
    public void TestWithDOT()
    {
        testCard.Poison(null);

        GameModel.EndTurn();

        GameModel.EndTurn();

        Assert.AreEqual(testCard.maxHealth, testCard.curHealth);

        //Goes to health boost side
        GameModel.EndTurn();

        // Leaves the card at 1 health; the graveyard checks below expect that this is too little
        // to outlast the poison.
        testCard.Damage(testCard.maxHealth - 1);

        testCard.Update(5.0f);

        //side 0's turn, gain 1 health
        GameModel.EndTurn();
        
        //side 1's turn, DOTs happen, damage should kill Valnotec Beserker.
        testCard.Update(5.0f);
        
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(testCard));
    }
}
