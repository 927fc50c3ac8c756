/*
 * Tests card 59 of the Fates set as an ally on a fresh GameModel: when side 0 casts card 83 at the
 * side-1 ally in blueDragon, that ally must be left at 1 health.
 */
using SharpUnit;

	public class sf059_Test : TestCase
	{
        ShadowEraCard testCard;

        public override void SetUp()
		{
			GameModel.model = new GameModel();
            testCard = new ShadowEraCard(59, CardSet.Fates, 0);
			GameModel.AddHand(testCard);
		}
		
		public override void TearDown() 
		{
			
		}
		
        [Test]
        public void TestAbilityWithFlamingArrow()
        {
            GameModel.AddAlly(testCard);
            ShadowEraCard blueDragon = new ShadowEraCard(21, 1);
            GameModel.AddAlly(blueDragon);

            ShadowEraCard flameArrow = new ShadowEraCard(83, 0);
            GameModel.Cast(flameArrow);
            flameArrow.SetTarget(blueDragon);
            flameArrow.OnCast();
            Assert.AreEqual(1, blueDragon.curHealth);
        }
	}
