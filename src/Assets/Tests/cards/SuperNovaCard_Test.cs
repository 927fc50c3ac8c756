/*
 * Tests the nova's board-wide damage, how the game ends when heroes die from it, and its AI score.
 * Every test starts with a fresh GameModel and card 78.
 */
using SharpUnit;

public class SuperNovaCard_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 78;
	
	public SuperNovaCard_Test ()
	{
	}
		
	//code to be run before each test  
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard( CARD_NUMBER, 0 );
	}
	 
	//code to be run after each test
	public override void TearDown()
	{
	}
	
	[Test ()]
	public void TestSetup()
	{
		Assert.AreEqual( CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestOnCard()
	{
		GameModel.SetHero( new ShadowEraCard( 1, 1 ) );
		GameModel.SetHero( new ShadowEraCard( 1, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 1 ) );
		
		GameModel.AddHand( testCard );
		
		testCard.OnCast();
		Assert.AreEqual( 25, GameModel.GetEnemyHero().curHealth );
		Assert.AreEqual( 25, GameModel.GetHero().curHealth );
		// Allies built from 21 have 4 health. They take 5 and end at 0, not -1.
		Assert.AreEqual( 0, GameModel.GetAlly(0).curHealth );
		Assert.AreEqual( 0, GameModel.GetAlly(1).curHealth );
		Assert.AreEqual( 0, GameModel.GetEnemyAlly(0).curHealth );
	}
	
	[Test]
	public void TestForDraw1()
	{
		ShadowEraCard hero1 = new ShadowEraCard( 1, 0 );
		GameModel.SetHero( hero1 );
		ShadowEraCard hero2 = new ShadowEraCard( 1, 1 );
		GameModel.SetHero( hero2 );

		hero1.curHealth = 5;
		hero2.curHealth = 5;
		
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 1 ) );
		
		GameModel.AddHand( testCard );
		
		testCard.OnCast();		
		GameModel.Update( 10f);		
		// Both heroes start at 5 and take exactly 5, so both reach 0 together, and the state after
		// Update(10) is a tie.
		Assert.True( GameModel.CurGameState() == GameState.GameStateType.tie );	
	}
	
	[Test]
	public void TestForOnDamageRetaliation()
	{
		ShadowEraCard hero1 = new ShadowEraCard( 1, 0 );
		GameModel.SetHero( hero1 );
		ShadowEraCard hero2 = new ShadowEraCard( 1, 1 );
		GameModel.SetHero( hero2 );

		hero1.curHealth = 6;
		hero2.curHealth = 5;
		
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 57, 1 ) );
		
		GameModel.AddHand( testCard );
		
		testCard.OnCast();
		GameModel.Update( 10f);
		// Unlike TestForDraw1, hero1 starts at 6, one point above the nova's damage. The tie
		// asserted here therefore needs one more point to reach hero1 from the side-1 ally built
		// from 57.
		Assert.True( GameModel.CurGameState() == GameState.GameStateType.tie );		
	}
	
	[Test]
	public void TestForOnDeathRetaliation()
	{
		ShadowEraCard hero1 = new ShadowEraCard( 1, 0 );
		GameModel.SetHero( hero1 );
		ShadowEraCard hero2 = new ShadowEraCard( 1, 1 );
		GameModel.SetHero( hero2 );

		hero1.curHealth = 7;
		hero2.curHealth = 5;
		
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 41, 1 ) );
		
		GameModel.AddHand( testCard );
		
		testCard.OnCast();
		GameModel.Update( 30f);
		Assert.AreEqual( 0, hero1.curHealth );
		// hero1 starts at 7 and still ends at 0, so 2 more points reach it from the side-1 ally
		// built from 41. The state ends as victory rather than a tie.
		Assert.True( GameModel.CurGameState() == GameState.GameStateType.victory );		
	}
	
	[Test]
	public void TestForWin()
	{
		ShadowEraCard hero1 = new ShadowEraCard( 1, 0 );
		GameModel.SetHero( hero1 );
		ShadowEraCard hero2 = new ShadowEraCard( 1, 1 );
		GameModel.SetHero( hero2 );
		ShadowEraCard shanks = new ShadowEraCard( 68, 0 );
		GameModel.AddHand( shanks );
		shanks.SetTarget( hero1 );
		// The card built from 68 is cast on hero1 before the health values are set.
		shanks.OnCast();
		
		hero1.curHealth = 6;
		hero2.curHealth = 5;
		
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 41, 1 ) );
		
		GameModel.AddHand( testCard );
		
		testCard.OnCast(); // - 5 hp
		GameModel.Update( 30f);
		// hero1 ends at exactly 6 - 5 = 1, so nothing beyond the nova reaches it in this setup,
		// and the state is victory.
		Assert.AreEqual( 1, hero1.curHealth );
		Assert.True( GameModel.CurGameState() == GameState.GameStateType.victory );		
	}
	
	[Test]
	public void TestAIAction()
	{
		GameModel.SetHero( new ShadowEraCard( 1, 1 ) );
		GameModel.SetHero( new ShadowEraCard( 1, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 0 ) );
		GameModel.AddAlly( new ShadowEraCard( 21, 1 ) );
		
						
		GameModel.AddHand( testCard );
		
		// Each ally built from 21 scores max(4, 4) × 3 = 12. One enemy ally minus two own allies
		// gives 12 - 24 = -12, and -12 / 5 = -2.4. None of the own allies adds the -100 for being
		// able to attack.
		Assert.AreEqual( -2.4f, testCard.AI_ActionScore() );	
		
		GameModel.GetEnemyHero().Damage( 26, 0.0f);
		// The enemy hero drops from 30 to 4, which is at or below 5, so it adds 100. That gives 88
		// / 5 = 17.6.
		Assert.AreEqual( 17.6f, testCard.AI_ActionScore() );	
		
		GameModel.GetHero().Damage( 26, 0.0f);
		// The own hero now also sits at 4 and subtracts 200, giving -112 / 5 = -22.4.
		Assert.AreEqual( -22.4f, testCard.AI_ActionScore() );	
		
	}	
}
