/*
 * Checks the damage reduction: two allies on side 0, one of which must have stealth, get damaged
 * by a card cast by side 1 after this card is in play.
 */
using UnityEngine;
using SharpUnit;

public class DelayedDetonationCard_Test : TestCase
{
	private ShadowEraCard testCard;

	public DelayedDetonationCard_Test() :base()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(89, CardSet.Prophecies);
	}

	public override void TearDown ()
	{

	}

	[Test]
	public void SampleTest()
	{
		ShadowEraCard hero = new ShadowEraCard(5, 0);
		GameModel.SetHero(hero);
		ShadowEraCard enemy = new ShadowEraCard(5, 1);
		GameModel.SetHero(enemy);
		
		ShadowEraCard iceWizard = new ShadowEraCard(29, 0);
		GameModel.AddAlly(iceWizard);
		iceWizard.curHealth = 20;
		iceWizard.maxHealth = 20;
		iceWizard.baseHealth = 20;
		// The reduction only applies to allies with stealth, so this precondition is asserted
		// first.
		Assert.True(GameModel.CheckHasStealth(iceWizard));
		
		ShadowEraCard acolyte = new ShadowEraCard(22, 0);
		GameModel.AddAlly(acolyte);
		acolyte.curHealth = 20;
		acolyte.maxHealth = 20;
		acolyte.baseHealth = 20;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Update(5f);
		
		
		// The enemy card is cast after the turn passes, so the damage comes from the other side.
		GameModel.EndTurn();
		ShadowEraCard enemyEng = new ShadowEraCard(78, 1);
		GameModel.AddHand(enemyEng);
		GameModel.Cast(enemyEng);
		
		// Each ally is expected to take 5 damage; the stealthy one gets 2 back from the reduction:
		// 20 - 5 + 2 = 17.
		Assert.AreEqual(iceWizard.maxHealth-5+2, iceWizard.curHealth);
		
		// Without stealth there is no reduction: 20 - 5 = 15.
		Assert.AreEqual(acolyte.maxHealth-5, acolyte.curHealth);
	}
}
