/*
 * Builds a fresh GameModel before each test and puts a new copy of card 54 from the Fates set in
 * hand.
 */
using SharpUnit;

	public class sf041_Test : TestCase
	{
        ShadowEraCard testCard;

        public override void SetUp()
		{
			GameModel.model = new GameModel();
            testCard = new ShadowEraCard(54, CardSet.Fates, 0);
			GameModel.AddHand(testCard);
		}
		
		public override void TearDown() 
		{
			
		}
		
		[Test]
        public void TestAbility()
		{
		}
	}
