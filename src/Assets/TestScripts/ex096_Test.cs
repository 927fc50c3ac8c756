/*
 * Tests card 96 of the Prophecies set against other cards' effects, with SetUp giving each test a
 * new GameModel and a new card. The first and third tests cast shard and expect the tested card to
 * gain 2 attack and keep its health; in the first, the other two allies also drop to 1 health. The
 * second uses the tested card's ability on an artifact and expects the artifact in the graveyard
 * and the tested card up by 1 base attack and 1 health.
 */
using SharpUnit;

public class ex096_Test : TestCase {
	ShadowEraCard testCard;
	
	public ex096_Test(){
	}
	
	public override void SetUp()
	{
		// Assigning a new model drops all cards left over from the previous test.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(96, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestImmuneToShard(){
		ShadowEraCard card1 = new ShadowEraCard(44);
		ShadowEraCard card2 = new ShadowEraCard(47);
		GameModel.AddAlly(card1);
		GameModel.AddAlly(card2);
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);
		
		int card1AttackOrig = card1.attack;
		int card2AttackOrig = card2.attack;
		int testCardAttackOrig = testCard.attack;
		int testCardHealthOrig = testCard.curHealth;
		
		ShadowEraCard shard = new ShadowEraCard(128);
		GameModel.AddHand(shard);
		GameModel.Cast(shard);
		
		card1.Update(5);
		card2.Update(5);
		testCard.Update(5);
		
		Assert.AreEqual(card1AttackOrig+2, card1.attack);
		Assert.AreEqual(card2AttackOrig+2, card2.attack);
		Assert.AreEqual(testCardAttackOrig+2, testCard.attack);
		Assert.AreEqual(1, card1.curHealth);
		Assert.AreEqual(1, card2.curHealth);
		Assert.AreEqual(testCardHealthOrig, testCard.curHealth);
		
		ShadowEraCard morbidAcolyte = new ShadowEraCard(129);
		GameModel.AddHand(morbidAcolyte);
		GameModel.Cast(morbidAcolyte);
		morbidAcolyte.SetTarget(testCard);
		morbidAcolyte.OnCast();

		Assert.AreEqual(testCardHealthOrig+5, testCard.curHealth);
	}
	
	[Test]
	public void TestDestroyArtifact(){
		ShadowEraCard artifact = new ShadowEraCard(90);
		GameModel.AddItem(artifact);
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);
		
		int testCardAttackOrig = testCard.baseAttack;
		// Starting at 2 health makes the expected 3 a gain of exactly 1.
		testCard.curHealth = 2;
		
		testCard.SetTarget(artifact);
		testCard.OnUseAbility();
		testCard.Update(5);
		
		Assert.True(GameModel.GraveyardContains(artifact));
		Assert.AreEqual(testCardAttackOrig+1, testCard.baseAttack);
		Assert.AreEqual(3, testCard.curHealth);
	}
	
	[Test]
	public void TestWithShardAndMorbidAcolyte(){
		GameModel.AddAlly(testCard);
		
		int testCardAttackOrig = testCard.attack;
		int testCardHealthOrig = testCard.curHealth;
		
		ShadowEraCard shard = new ShadowEraCard(128);
		GameModel.AddHand(shard);
		GameModel.Cast(shard);
		
		testCard.Update(5);
		
		Assert.AreEqual(testCardAttackOrig+2, testCard.attack);
		Assert.AreEqual(testCardHealthOrig, testCard.curHealth);
		
		// This card is built with a third argument of 1 and added as an ally, then its ability,
		// not a cast, is used on the tested card, which is expected to end at 1 health.
		ShadowEraCard morbidAcolyte = new ShadowEraCard(24, CardSet.Prophecies, 1);
		GameModel.AddAlly(morbidAcolyte);
		GameModel.Cast(morbidAcolyte);
		morbidAcolyte.SetTarget(testCard);
		morbidAcolyte.OnUseAbility();

		Assert.AreEqual(1, testCard.curHealth);
	}
}
