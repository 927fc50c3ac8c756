/*
 * Checks card 45's targeted ability: the mana left after paying for it and the damage it does to
 * an enemy ally. SetUp gives side 0 six card-26 resources. The cost test spends resources by hand
 * after the ability, and the damage tests aim it at a 3-health and an 8-health enemy.
 */
using SharpUnit;

public class se045_Test : TestCase
{
    private static int CARD_NUMBER = 45;

    private ShadowEraCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new ShadowEraCard(CARD_NUMBER, 0);

        //for testing cost
        ShadowEraCard resource1 = new ShadowEraCard(26, 0);
        ShadowEraCard resource2 = new ShadowEraCard(26, 0);
        ShadowEraCard resource3 = new ShadowEraCard(26, 0);
        ShadowEraCard resource4 = new ShadowEraCard(26, 0);

        ShadowEraCard resource5 = new ShadowEraCard(26, 0);
        ShadowEraCard resource6 = new ShadowEraCard(26, 0);

        GameModel.AddResource(resource1);
        GameModel.AddResource(resource2);
        GameModel.AddResource(resource3);
        GameModel.AddResource(resource4);

        GameModel.AddResource(resource5);
        GameModel.AddResource(resource6);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestCostResource()
    {
        Assert.AreEqual(6, GameModel.ResourcesCount());
        // availableMana is read only after UpdateAvailableMana has recomputed it from the
        // resources.
        GameModel.UpdateAvailableMana();

        Assert.AreEqual(6, GameModel.availableMana);

        ShadowEraCard enemyCard = new ShadowEraCard(26, 1);

        GameModel.AddAlly(enemyCard);
        GameModel.AddAlly(testCard);

        testCard.SetTarget(enemyCard);
        testCard.OnUseAbility();

        // Marks up to AbilityCost resources whose card number is 0 with SetCard(-1, side) and
        // leaves the loop once howMany reaches the cost. With a cost of 3, six mana drops to 3, as
        // the final check expects.
        int howMany = 0;
        int cost = testCard.AbilityCost();
        int side = 0;
        
        for(int i = 0; i < GameModel.ResourcesCount(); i++)
        {
            if(GameModel.GetResource(i).cardNumber == 0)
            {
                GameModel.GetResource(i).SetCard(-1, side);
                howMany++;

                if(howMany == cost)
                {
                    break;
                }
            }
        }

        GameModel.UpdateAvailableMana();
        Assert.AreEqual(3, GameModel.availableMana);
    }

    [Test]
    public void TestUseAbilityLowHP()
    {
        ShadowEraCard enemyCard = new ShadowEraCard(26, 1);
        GameModel.AddAlly(enemyCard);

        Assert.AreEqual(3, enemyCard.curHealth);

        GameModel.AddAlly(testCard);
        testCard.SetTarget(enemyCard);
        testCard.OnUseAbility();

        // The high-health case shows a 4-point hit; here it meets 3 health, and the card is
        // expected to read 0 rather than go below it.
        Assert.AreEqual(0, enemyCard.curHealth);
    }

    [Test]
    public void TestUseAbilityHighHP()
    {
        ShadowEraCard enemyCard = new ShadowEraCard(40, 1);
        GameModel.AddAlly(enemyCard);

        Assert.AreEqual(8, enemyCard.curHealth);

        GameModel.AddAlly(testCard);
        testCard.SetTarget(enemyCard);
        testCard.OnUseAbility();

        // Unlike the low-health case, this test updates the target before reading its health and
        // expects 8 - 4 = 4.
        enemyCard.Update(2.0f);
        Assert.AreEqual(4, enemyCard.curHealth);
    }
}
