/*
 * Only prepares a fresh game with the Fates card numbered 36 in hand; the class declares no test
 * methods.
 */
using SharpUnit;

public class sf036_Test : TestCase 
{
    private ShadowEraCard testCard;

	public sf036_Test()
	{

	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(36, CardSet.Fates, 0);
		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{

	}
}
