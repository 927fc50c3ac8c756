/*
 * Prepares a fresh game with the Fates card numbered 27 in hand. TestAbility runs no steps and
 * makes no assertions.
 */
using SharpUnit;

public class sf027_Test : TestCase 
{
    private ShadowEraCard testCard;

	public sf027_Test()
	{

	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(27, CardSet.Fates, 0);
		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{

	}

	[Test]
	public void TestAbility() {
		
	}
}
