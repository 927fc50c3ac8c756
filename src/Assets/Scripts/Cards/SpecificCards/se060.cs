/*
 * Tests card 60 as an ally. It should gain 1 attack and 1 health each time a card-21 ally dies,
 * whether friendly or enemy. Its ability should accept an enemy ally with cast cost 1 but not one
 * with cast cost 6, sending the chosen ally to the graveyard.
 */
using UnityEngine;
using System;
using SharpUnit;

public class se060_Test : SharpUnit.TestCase
{
    ShadowEraCard testCard;

    public se060_Test()
    {
    }

    private static int CARD_NUMBER = 60;

    public override void SetUp ()
    {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
        // SetUp puts the card in play as an ally so its death reactions and its ability can run.
        GameModel.AddAlly(testCard);
    }

    public override void TearDown ()
    {
    }


    // ========== TESTS ==========

	[SharpUnit.Test]
    public void TestSetup()
    {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [SharpUnit.Test]
    public void TestGain()
    {
        // Base values are read first, so the asserts measure gains relative to the card's own
        // starting numbers.
        int baseAttack = testCard.attack;
        int baseHealth = testCard.maxHealth;

        ShadowEraCard shadowFriend = new ShadowEraCard(21, 0);
        GameModel.AddAlly(shadowFriend);

        //kill shadow allies
        shadowFriend.Damage(99);
        // Update lets the pending damage resolve so the death is processed before the asserts.
        shadowFriend.Update(2.0f);

        Assert.AreEqual(baseAttack+1, testCard.attack);
        Assert.AreEqual(baseHealth+1, testCard.curHealth);

        ShadowEraCard enemyShadowFriend = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyShadowFriend);

        //kill enemy shadow allies
        enemyShadowFriend.Damage(99);
        enemyShadowFriend.Update(2.0f);

		Assert.AreEqual(baseAttack+2, testCard.attack);
		Assert.AreEqual(baseHealth+2, testCard.curHealth);
    }


    [SharpUnit.Test]
    public void TestAbility()
    {
        ShadowEraCard shadowTarget = new ShadowEraCard(21, 1);
        GameModel.AddAlly(shadowTarget);

        // Both targets are the same card and differ only in cast cost, so cost alone decides which
        // one GetAbilityTargets offers.
        shadowTarget.castCost = 1;

        ShadowEraCard nonShadowTarget = new ShadowEraCard(21, 1);
        GameModel.AddAlly(nonShadowTarget);

        nonShadowTarget.castCost = 6;


		Assert.AreEqual(1, testCard.GetAbilityTargets().Count);
		Assert.True(testCard.GetAbilityTargets().Contains(shadowTarget));
		Assert.False(testCard.GetAbilityTargets().Contains(nonShadowTarget));

		testCard.SetTarget(shadowTarget);
        testCard.OnUseAbility();

        // After the ability resolves, one enemy ally remains and the chosen one is in the
        // graveyard.
        shadowTarget.Update(2.0f);
		Assert.AreEqual(1, GameModel.EnemyAlliesCount());
		Assert.True(GameModel.GraveyardContains(shadowTarget));

    }

}
