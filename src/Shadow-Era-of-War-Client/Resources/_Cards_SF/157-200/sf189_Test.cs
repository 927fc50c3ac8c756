/// <summary>
/// Tests the card numbered 189. One test checks that it keeps its card number. Another checks that
/// its hero gains one shadow energy for an attack on a weakened enemy ally. A third checks that an
/// own ally reaching the graveyard after the other side's spell gives no shadow energy.
/// </summary>
public class sf189_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	/// <summary>
	/// Shared by SetUp and TestSetup, so both refer to the same card number.
	/// </summary>
	static int CARD_NUMBER = 189;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(CARD_NUMBER, CardSet.Fates, 0);
	}

	public override void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestSetup()
	{
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[SharpUnit.Test]
	public void TestSpeacialCase()
	{
		ShadowEraCard myhero = new ShadowEraCard(1, 0);
		myhero.Damage(10);

		GameModel.SetHero(myhero);
		ShadowEraCard enemyhero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyhero);

		GameModel.AddAlly(new ShadowEraCard(21, 1));
		// Weakens the enemy ally by 3 before the hero attacks it.
		GameModel.GetEnemyAlly(0).Damage(3);
		GameModel.AddItem(testCard);

		GameModel.Attack(myhero, GameModel.GetEnemyAlly(0));
		myhero.Update(1.0f);
		// Exactly one shadow energy is expected from the kill.
		SharpUnit.Assert.AreEqual(1, myhero.shadowEnergy);
	}

	[SharpUnit.Test]
	public void TestWithMindControl()
	{
		ShadowEraCard myhero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myhero);
		myhero.Damage(10);

		GameModel.AddItem(testCard);

		ShadowEraCard myally = new ShadowEraCard(21, 0);
		GameModel.AddAlly(myally);
		myally.maxHealth = 100;
		myally.curHealth = 100;
		GameModel.EndTurn();

		ShadowEraCard MindControl = new ShadowEraCard(126, 1);
		MindControl.SetTarget(myally);
		MindControl.OnCast();

		myally.Update(2.0f);

		SharpUnit.Assert.True(GameModel.GraveyardContains(myally));
		// Zero energy is expected even though the ally reached the graveyard.
		SharpUnit.Assert.AreEqual(0, myhero.shadowEnergy);
	}
}
