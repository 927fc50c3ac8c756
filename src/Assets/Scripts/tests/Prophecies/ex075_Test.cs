/*
 * SharpUnit tests for Prophecies card 75 owned by side 0, covering when its ability becomes usable
 * relative to ally summons in the same turn. Two tests expect it unusable after one summon and
 * usable after a second, whether or not the card was cast between the summons. Both then expect 2
 * targets and that one ally returns to hand. A third test expects the card placed by
 * AddAllyWithoutSummoning to be the only target.
 */
using System;

using SharpUnit;

public class ex075_Test : TestCase
{
	private ShadowEraCard testCard;

	public ex075_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(75, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestBothSummonedAfterVozitianOrders()
	{
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		GameModel.AddHand(new ShadowEraCard(21, 0));
		GameModel.AddHand(new ShadowEraCard(21, 0));

		GameModel.Cast(GameModel.GetHand(0));
        // After one summon the ability must still be refused.
        Assert.False(testCard.CanUseAbility());
		GameModel.Cast(GameModel.GetHand(0));
        Assert.True(testCard.CanUseAbility());

		// Casting the card again while it is in play is how the test starts the ability before
		// picking a target.
		GameModel.Cast(testCard);

		Assert.AreEqual(2, testCard.GetAbilityTargets().Count);
		testCard.SetTarget(testCard.GetAbilityTargets()[0]);
		testCard.OnUseAbility();

		Assert.AreEqual(1, GameModel.HandCount());
		// One ally back in hand and one still in play.
		Assert.AreEqual(1, GameModel.AlliesCount());
	}

    [Test]
    public void TestOneSummonedBeforeVozitianOrders1()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero1);

        GameModel.AddHand(new ShadowEraCard(21, 0));
        GameModel.AddHand(new ShadowEraCard(21, 0));

        GameModel.Cast(GameModel.GetHand(0));
        GameModel.Cast(testCard);

        Assert.False(testCard.CanUseAbility());
        GameModel.Cast(GameModel.GetHand(0));
        Assert.True(testCard.CanUseAbility());

        GameModel.Cast(testCard);

        Assert.AreEqual(2, testCard.GetAbilityTargets().Count);
        testCard.SetTarget(testCard.GetAbilityTargets()[0]);
        testCard.OnUseAbility();

        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.AlliesCount());
    }

    [Test]
    public void TestOneSummonedBeforeVozitianOrders2()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero1);

        GameModel.AddHand(new ShadowEraCard(21, 0));
        ShadowEraCard comeOWar = new ShadowEraCard(22, 0);
        GameModel.AddHand(comeOWar);

        GameModel.Cast(GameModel.GetHand(0));
        GameModel.Cast(testCard);

        Assert.False(testCard.CanUseAbility());
        // AddAllyWithoutSummoning puts card 22 in play; afterwards the ability must become usable.
        GameModel.AddAllyWithoutSummoning(GameModel.GetHand(0));
        Assert.True(testCard.CanUseAbility());

        GameModel.Cast(testCard);

        // Only card 22 is expected as a target, so the single ally summoned this turn stays
        // excluded.
        Assert.AreEqual(1, testCard.GetAbilityTargets().Count);
        Assert.True(testCard.GetAbilityTargets().Contains(comeOWar));
        testCard.SetTarget(testCard.GetAbilityTargets()[0]);
        testCard.OnUseAbility();

        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.AlliesCount());
    }
}
