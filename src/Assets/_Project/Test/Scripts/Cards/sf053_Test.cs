/*
 * Tests card 53 of the Fates set as an ally, each test on a fresh GameModel. Its attack on a
 * side-1 ally must leave that ally on fire, and casting card 71 from side 1 at it must leave its
 * health at maximum.
 */
using SharpUnit;

	public class sf053_Test : TestCase
	{
        ShadowEraCard testCard;
		
		public override void SetUp() 
		{
			GameModel.model = new GameModel();
            testCard = new ShadowEraCard(53, CardSet.Fates, 0);
		}
		
		public override void TearDown() 
		{
			
		}
		
        [Test]
        public void TestAllyIsAblaze()
        {
            GameModel.AddAlly(testCard);
            ShadowEraCard blueDragon = new ShadowEraCard(21, 1);
            GameModel.AddAlly(blueDragon);

            GameModel.Attack(testCard, blueDragon);
            Assert.True(blueDragon.isOnFire);
        }

        [Test]
        public void TestIgnoreFireDamage()
        {
            GameModel.AddAlly(testCard);
            ShadowEraCard mage = new ShadowEraCard(71, 1);
            mage.SetTarget(testCard);
            mage.OnCast();
            Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
        }
	}
