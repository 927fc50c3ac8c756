/*
 * Builds an attachment ability that cripples one enemy ally's attack. OnCast hides the card,
 * records the target in attachedTo, attaches itself and makes the ally recompute.
 * GetAttackValueChange then returns -999 for any card whose attachedCards contains this one,
 * unless the game reports that card immune to enemy attachments. The tests expect the ally's
 * attack to read 0 while attached, even after another card raised it to 5. They expect its base
 * value back once attachments are removed. The AI aims at the enemy ally with the highest attack
 * and plays only if that attack is at least 3.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SharpUnit;

public class EnemyAttackReducerAttachment : SpecificCard
{
    
    public EnemyAttackReducerAttachment()
    {
    }

    public override void Init ()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;

        parent.castCost = 2;
    }


    public override int NumberOfTargets ()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets ()
    {
        return GetTargets_EnemyAllies_ForAttachment();
    }


    public override void OnCast ()
    {
        HideCard();

        ShadowEraCard check = targets[0];

        parent.attachedTo = check;

        check.AttachCard(parent);
        // Without this recompute the penalty would not show until something else made the ally
        // update its attack.
        check.UpdateAttack();
    }

    public override int GetAttackValueChange (ShadowEraCard card)
    {
        // Membership in attachedCards decides the penalty, so RemoveAttachCards alone restores the
        // attack, as the tests check (0 back to 3).
        if(!card.attachedCards.Contains(parent)) return 0;

        if(GameModel.CheckImmuneToEnemyAttachments(card)) return 0;

        return -999;
    }




    public override ShadowEraCard AI_PickBestTarget ()
    {
        List<ShadowEraCard> allAllies = GetTargets();

        ShadowEraCard bestSoFar = null;
        // Starts below any normal attack so the first ally is taken. With no targets, null is
        // returned and AI_ActionScore answers 0.
        int bestScore = -999;

        for(int x=0;x<allAllies.Count;x++)
        {
            int curScore = allAllies[x].attack;

            // Only a strictly higher attack replaces the pick, so on a tie the earlier ally in the
            // list is kept.
            if(curScore > bestScore)
            {
                bestSoFar = allAllies[x];
                bestScore = curScore;
            }
        }

        return bestSoFar;
    }

    public override float AI_ActionScore ()
    {
        ShadowEraCard bestTarget = AI_PickBestTarget();
        if(bestTarget == null) return 0;
        if(bestTarget.attack >= 3) return 100;
        return 0;
    }


}

public class EnemyAttackReducerAttachment_Test : SharpUnit.TestCase
{
    ShadowEraCard testCard;

    public EnemyAttackReducerAttachment_Test()
    {
    }

    private static int CARD_NUMBER = 67;

    public override void SetUp ()
    {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);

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
    public void TargetAttackIsReduced()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0); // warrior hero
        GameModel.SetHero(hero1);

        ShadowEraCard hero2 = new ShadowEraCard(1, 1); // warrior hero
        GameModel.SetHero(hero2);

        GameModel.AddHand(testCard);

        ShadowEraCard invoker1 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(invoker1);

        testCard.SetTarget(invoker1);
        testCard.OnCast();

        Assert.AreEqual(0, invoker1.attack);


        invoker1.RemoveAttachCards();

        Assert.AreEqual(3, invoker1.attack);


    }


    [SharpUnit.Test]
    public void TestWithExtraSharp()
    {
        GameModel.AddHand(testCard);

        ShadowEraCard invoker1 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(invoker1);

        ShadowEraCard sharpisee = new ShadowEraCard(154, 1);
        GameModel.AddHand(sharpisee);

        GameModel.SetCurSide(1);
        GameModel.Cast(sharpisee);

        sharpisee.SetTarget(invoker1);
        sharpisee.OnCast();

        Assert.AreEqual(5, invoker1.attack);

        GameModel.SetCurSide(0);
        testCard.SetTarget(invoker1);
        testCard.OnCast();

        Assert.AreEqual(0, invoker1.attack);

        // Four EndTurn calls show the attachment is still the ally's only one afterwards and still
        // holds its attack at 0.
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.EndTurn();

        Assert.AreEqual(1, invoker1.attachedCards.Count);
        Assert.AreEqual(0, invoker1.attack);

        invoker1.RemoveAttachCards();

        Assert.AreEqual(3, invoker1.attack);

    }

 

}
