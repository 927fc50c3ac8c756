/*
 * Tests card 58 of the Fates set, which SetUp puts in hand on a fresh GameModel. Each test casts
 * the card, has it destroyed by damage or by the card held in tidalWave, advances time with
 * GameModel.Update, and then checks where the card ends up through hand and graveyard counts.
 */
using SharpUnit;

	public class sf058_Test : TestCase
	{
        ShadowEraCard testCard;

        public override void SetUp()
		{
			GameModel.model = new GameModel();
            testCard = new ShadowEraCard(58, CardSet.Fates, 0);
			GameModel.AddHand(testCard);
		}
		
		public override void TearDown() 
		{
			
		}
		
		[Test]
		public void TestKilled()
		{
			GameModel.Cast(testCard);
            
            // 99 damage, and then Update lets the destruction play out; the card is expected back
            // as the only card in hand.
            testCard.Damage(99);
			GameModel.Update(5.0f);
			
			
			SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
		}
		
		[Test]
		public void TestNoDefendOnKilled()
		{
			GameModel.Cast(testCard);
			
			ShadowEraCard targetCard = new ShadowEraCard(21, 1);
			GameModel.AddAlly(targetCard);
            
            testCard.SetHealth(1);
            Assert.AreEqual(1, testCard.curHealth);
            // Making side 1 current lets the side-1 card attack. Afterwards EnemyHandCount must be
            // 1 and the attacker must still be at full health.
            GameModel.SetCurSide(1);
            GameModel.Attack(targetCard, testCard);
			GameModel.Update(5.0f);
            Assert.AreEqual(1, GameModel.EnemyHandCount());
            Assert.AreEqual(targetCard.maxHealth, targetCard.curHealth);
		}
		
		[Test]
		public void TestAbilityWithWrathOfForest()
		{
			GameModel.SetHero(new ShadowEraCard(1, 0));
			GameModel.SetHero(new ShadowEraCard(1, 1));
			GameModel.Cast(testCard);
            
            ShadowEraCard targetCard = new ShadowEraCard(167, 0);
			GameModel.AddItem(targetCard);
            
			GameModel.AddHand(new ShadowEraCard(21, 0));
			GameModel.AddHand(new ShadowEraCard(21, 0));
			GameModel.AddHand(new ShadowEraCard(21, 0));
			GameModel.AddHand(new ShadowEraCard(21, 0));
			GameModel.AddHand(new ShadowEraCard(21, 0));
			GameModel.AddHand(new ShadowEraCard(21, 0));
            ShadowEraCard newCard = new ShadowEraCard(22, 0);
			GameModel.AddDeck(newCard);
			
			
			// Six cards already in hand leave room for one more. After 10 damage the hand must
			// reach 7 without newCard from the deck, and the graveyard must stay empty.
			Assert.AreEqual(6, GameModel.HandCount());
            testCard.Damage(10);
			GameModel.Update(5.0f);
			Assert.AreEqual(7, GameModel.HandCount());
            Assert.False(GameModel.HandContains(newCard));
            Assert.AreEqual(0, GameModel.GraveyardCount());
		}
        
		[Test]
		public void TestAbilityWithTidalWave1()
		{
			GameModel.SetHero(new ShadowEraCard(1, 0));
			GameModel.SetHero(new ShadowEraCard(1, 1));
            GameModel.AddAlly(new ShadowEraCard(26, CardSet.Prophecies, 0));
			GameModel.Cast(testCard);
			
			// Casting takes the card out of hand, so the count starts at 0.
			Assert.AreEqual(0, GameModel.HandCount());
			
			ShadowEraCard tidalWave = new ShadowEraCard(93, 0);
			GameModel.Cast(tidalWave);
			tidalWave.OnCast();
			GameModel.Update(20.0f);
			Assert.AreEqual(1, GameModel.HandCount());
			Assert.True(GameModel.HandContains(testCard));
            Assert.AreEqual(2, GameModel.GraveyardCount());
		}
        
        [Test]
        public void TestAbilityWithTidalWave2()
        {
            GameModel.SetHero(new ShadowEraCard(1, 0));
			GameModel.SetHero(new ShadowEraCard(1, 1));
            GameModel.AddAlly(new ShadowEraCard(26, CardSet.Prophecies, 0));
			GameModel.Cast(testCard);
            GameModel.AddAlly(new ShadowEraCard(21, 0));
			
			Assert.AreEqual(0, GameModel.HandCount());
			
			ShadowEraCard tidalWave = new ShadowEraCard(93, 0);
			GameModel.Cast(tidalWave);
			tidalWave.OnCast();
			GameModel.Update(20.0f);
			// Unlike the previous test, an extra side-0 ally is in play. The tested card must then
			// stay out of hand, and the graveyard must hold 4 cards.
			Assert.AreEqual(0, GameModel.HandCount());
			Assert.False(GameModel.HandContains(testCard));
            Assert.AreEqual(4, GameModel.GraveyardCount());
        }
	}
