/*
 * Builds a support ability that sits in the item zone and shields the caster's allies from being
 * attacked until it destroys itself. OnCast adds it to play with a countdown of 2. From then on,
 * CanBeAttacked refuses any ally on the owner's side while other cards stay open to attack.
 * OnTurnStart counts down and deals 99 damage to this card when the count reaches exactly 0. The
 * AI plays it only when the enemy has allies and outnumbers the caster's own.
 */
using UnityEngine;
using System;
using SharpUnit;

public class DelayedDestructionItem : SpecificCard
{
    /// <summary>
    /// Starts at 2 on cast. The tests show the shield still holding after two EndTurn calls and
    /// gone after four.
    /// </summary>
    private int turnCountdown;

    public DelayedDestructionItem()
    {
    }

    public override void Init ()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;

        parent.castCost = 2;
    }


    public override bool CanCast ()
    {
        return CanCastOnlyOneItem();
    }

    public override bool CanBeAttacked(ShadowEraCard check)
    {

        // Returning false removes the owner's allies from the opposing side's attack targets. In
        // the tests, side 1's target count falls from 3 (a hero plus two allies) to 1.
        if(check.cardType == CardTypeEnum.Ally && check.ownerSide == parent.ownerSide) return false;

        return true;
    }


    public override void OnTurnStart()
    {
        turnCountdown--;

        // Only an exact 0 triggers the self-destruction; a count that starts at 1 or less is
        // decremented straight past it.
        if(turnCountdown == 0)
        {
            parent.Damage(99);
        }
    }

    public override void OnCast ()
    {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        GameModel.AddItem(parent);

        turnCountdown = 2;

        BlockInput(1f);
    }

    public override float AI_ActionScore ()
    {
        // Example: 1 own ally against 2 enemy allies scores 0. Equal counts, more own allies, or
        // no enemy allies all score -100.
        if(GameModel.EnemyAlliesCount() == 0) return -100;

        if(GameModel.AlliesCount() >= GameModel.EnemyAlliesCount()) return -100;
        return 0;
    }
}

public class DelayedDestructionItem_Test : SharpUnit.TestCase
{
    ShadowEraCard testCard;

    public DelayedDestructionItem_Test()
    {
    }

    private static int CARD_NUMBER = 61;

    public override void SetUp ()
    {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);

        ShadowEraCard alliara1 = new ShadowEraCard(26, 0);
        ShadowEraCard alliara2 = new ShadowEraCard(26, 0);
        GameModel.AddAlly(alliara1);
        GameModel.AddAlly(alliara2);

        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
        ShadowEraCard hero2 = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero2);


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
    public void TestCantBeAttacked()
    {
        GameModel.SetCurSide(1);
        Assert.AreEqual(3, GameModel.GetAttackTargets().Count);
        GameModel.SetCurSide(0);
        testCard.OnCast();
        GameModel.SetCurSide(1);
        Assert.AreEqual(1, GameModel.GetAttackTargets().Count);

        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(1, GameModel.GetAttackTargets().Count);

        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(3, GameModel.GetAttackTargets().Count);
    }

    [SharpUnit.Test]
    public void TestNewAllySummoned()
    {
        testCard.OnCast();
        GameModel.SetCurSide(1);
        Assert.AreEqual(1, GameModel.GetAttackTargets().Count);

        ShadowEraCard enemyUnit = new ShadowEraCard(26, 1);
        // The new ally belongs to side 1, the attacking side, so it never becomes a target and the
        // count stays 1.
        GameModel.AddAlly(enemyUnit);
        Assert.AreEqual(1, GameModel.GetAttackTargets().Count);
    }


    [SharpUnit.Test]
    public void TestDestroyed()
    {
        testCard.OnCast();
        GameModel.SetCurSide(1);
        Assert.AreEqual(1, GameModel.GetAttackTargets().Count);

        // Destroying the card early ends the shield. Update(3f) lets the damage resolve before the
        // count is checked again.
        testCard.Damage(99);
        testCard.Update(3f);
        Assert.AreEqual(3, GameModel.GetAttackTargets().Count);

    }
}
