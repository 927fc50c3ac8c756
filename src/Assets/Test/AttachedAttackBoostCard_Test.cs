/*
 * Traces the attack bonus across ally counts and a turn change.
 */
using SharpUnit;

public class AttachedAttackBoostCard_Test : TestCase {

	private ShadowEraCard testCard;

	public AttachedAttackBoostCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model 	= new GameModel();
		testCard 			= new ShadowEraCard(31, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestAbilityWhenHas1Ally()
	{
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		ShadowEraCard card1	= new ShadowEraCard(26, 0);
		GameModel.AddAlly(card1);
		// The starting attack is stored as the baseline for the later checks.
		int attack			= card1.attack;
		Assert.AreEqual(attack, card1.attack);
		Assert.AreEqual(false, GameModel.CheckIsDefender(card1));
		GameModel.Cast(testCard);
		testCard.SetTarget(card1);
		testCard.OnCast();
		// Alone on its side, card1 gains 2.
		Assert.AreEqual(attack+2, card1.attack);
		Assert.AreEqual(true, GameModel.CheckIsDefender(card1));
		ShadowEraCard card2 = new ShadowEraCard(21, 0);
		GameModel.AddHand(card2);
		GameModel.Cast(card2);
		Assert.AreEqual(2, GameModel.AlliesCount());
		// With card2 as a second ally the bonus drops to 1.
		Assert.AreEqual(attack+1, card1.attack);
		Assert.AreEqual(true, GameModel.CheckIsDefender(card1));
		GameModel.EndTurn();
		Assert.AreEqual(1, GameModel.CurSide());
		Assert.AreEqual(attack+1, card1.attack);
		Assert.AreEqual(true, GameModel.CheckIsDefender(card1));
		card2.Damage(4);
		card2.Update(5);
		// After card2 dies, card1 is alone again and the bonus returns to 2.
		Assert.AreEqual(attack+2, card1.attack);
		Assert.AreEqual(true, GameModel.CheckIsDefender(card1));
		GameModel.EndTurn();
		// After the next EndTurn, the bonus and the defender status are both gone.
		Assert.AreEqual(attack, card1.attack);
		Assert.AreEqual(false, GameModel.CheckIsDefender(card1));
	}

}
