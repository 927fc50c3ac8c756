/*
 * Tests card 63, which makes its owner's allies of cost 5 or more cost 1 less while it is in play.
 * It also gains Steadfast once a card is attached to it. The tests mix it with an enemy attack,
 * attachments and a board-wide cast.
 */
using UnityEngine;
using SharpUnit;

public class CostReductionAlly_Test : TestCase
{
    
	ShadowEraCard testCard;
    
    public CostReductionAlly_Test()
    {
		
    }
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(63, CardSet.Prophecies);
	}
	
	public override void TearDown(){
		
	}
	
	[Test]
    public void TestCostReducedBy1()
    {
		ShadowEraCard snake = new ShadowEraCard(22, 0); // 2 cost
		ShadowEraCard wolf = new ShadowEraCard(29, 0);  // 5 cost
		ShadowEraCard hawk = new ShadowEraCard(40, 0);  // 6 cost
		
		GameModel.AddHand(snake);
		GameModel.AddHand(wolf);
		GameModel.AddHand(hawk);
		
		GameModel.SetCurSide(0);
		
		Assert.AreEqual(2, snake.castCost);
		Assert.AreEqual(5, wolf.castCost);
		Assert.AreEqual(6, hawk.castCost);
		
		GameModel.AddAlly(this.testCard);
		
		Assert.True(GameModel.AlliesContains(testCard));
		
		// Traced through GetSummoningCostIncrease: snake's 2 is under 5 so it stays 2, wolf's 5
		// becomes 4 and hawk's 6 becomes 5.
		Assert.AreEqual(2, GameModel.GetSummoningCost(snake));
		Assert.AreEqual(4, GameModel.GetSummoningCost(wolf));
		Assert.AreEqual(5, GameModel.GetSummoningCost(hawk));
		
		testCard.Damage(10);
		testCard.Update(5f);
		
		Assert.True(GameModel.GraveyardContains(testCard));
		
		// Once testCard is in the graveyard, the passive check fails and all three costs go back
		// to their printed values.
		Assert.AreEqual(2, GameModel.GetSummoningCost(snake));
		Assert.AreEqual(5, GameModel.GetSummoningCost(wolf));
		Assert.AreEqual(6, GameModel.GetSummoningCost(hawk));
		
	}
	
	[Test]
    public void TestBearAttachment()
    {
		GameModel.AddAlly(testCard);
		
		int health = testCard.curHealth;
		
		ShadowEraCard titan = new ShadowEraCard(132, 1);
		
		ShadowEraCard joker = new ShadowEraCard(94, 1);
		
		ShadowEraCard bear = new ShadowEraCard(22, 1);
		GameModel.AddAlly(bear);
		
		GameModel.AddHand(titan);
		
		GameModel.AddHand(joker);
		
		GameModel.SetCurSide(1);
		
		// Side 1's bear attacks. With nothing attached, CheckHasSteadfast is false and testCard
		// takes 2 damage.
		GameModel.Attack(bear, this.testCard);
		
		testCard.Update(5f);
		
		Assert.AreEqual(0, testCard.attachedCards.Count);
		
		Assert.AreEqual(health - 2, testCard.curHealth);
		
		// While testCard has no attachment, titan is expected to list two targets, testCard among
		// them.
		Assert.AreEqual(2, titan.GetTargets().Count);
		Assert.True(titan.GetTargets().Contains(testCard));
		
		ShadowEraCard sword = new ShadowEraCard(67, 1);
		GameModel.AddHand(sword);
		
		// Attaching sword makes attachedCards non-empty, which is the last condition
		// CheckHasSteadfast needs.
		sword.SetTarget(testCard);
		sword.OnCast();
		
		Assert.AreEqual(1, testCard.attachedCards.Count);
		Assert.True( GameModel.CheckHasSteadfast(testCard) );
		
	}
	
	[Test]
    public void TestWithTidalWave()
    {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		GameModel.AddHand(this.testCard);
		GameModel.Cast(this.testCard);
		
		// Card 61 of Prophecies is FireAttachmentAbility. Attaching it gives testCard Steadfast,
		// while the unattached snake has none.
		ShadowEraCard wave = new ShadowEraCard(61, CardSet.Prophecies);
		GameModel.Cast(wave);
		wave.SetTarget(this.testCard);
		wave.OnCast();
		
		ShadowEraCard snake = new ShadowEraCard(21, 1);
		GameModel.AddAlly(snake);
		
		Assert.True(GameModel.CheckHasSteadfast(this.testCard));
		Assert.False(GameModel.CheckHasSteadfast(snake));
		
		ShadowEraCard fish = new ShadowEraCard(93, 0);
		GameModel.AddHand(fish);
		
		// After fish resolves, both allies are expected in the graveyard, with Steadfast or
		// without it.
		GameModel.Cast(fish);
		
		testCard.Update(2f);
		snake.Update(2f);
		
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.True(GameModel.GraveyardContains(snake));
	}
	
}
