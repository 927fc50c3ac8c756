/*
 * Builds an attachment ability placed on a friendly ally that makes that ally the protector enemy
 * attacks must deal with. GetTargets offers only the caster's own allies. StartTargeting clears
 * old targets and moves the card and camera for the choice. OnCast hides the card and attaches it
 * to the chosen ally. CheckIsProtector says yes only for the card this attachment is on. The tests
 * show this narrowing the opponent's attack targets and lifting the narrowing when the ally
 * changes control. The AI needs at least three own allies and a candidate with 5 or more health
 * and 2 or more attack.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SharpUnit;

public class FriendlyProtectorAttachment : SpecificCard
{
    
    public FriendlyProtectorAttachment()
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
        return GetTargets_FriendlyAllies_ForAttachment();
    }


    public override void StartTargeting ()
    {
        // Clearing first keeps a target from an earlier selection from being read as targets[0] in
        // OnCast.
        targets.Clear();
        MoveToCastPosition();
		MoveCameraToPlayer();
    }

    public override void OnCast ()
    {
        HideCard();

        ShadowEraCard check = targets[0];

        check.AttachCard(parent);

    }

    public override bool CheckIsProtector (ShadowEraCard checkCard)
    {
        // Only the card carrying this attachment counts as a protector; every other card gets
        // false.
        if(checkCard != parent.attachedTo)
        {
            return false;
        }

        return true;
    }

    public override ShadowEraCard AI_PickBestTarget ()
    {
        List<ShadowEraCard> allAllies = GetTargets();

        ShadowEraCard bestSoFar = null;
        int bestScore = -99;

        for(int x=0;x<allAllies.Count;x++)
        {
            // Health counts double. An ally with 5 health and 2 attack scores 12 and beats one
            // with 3 health and 5 attack, which scores 11.
            int curScore = allAllies[x].curHealth * 2 + allAllies[x].attack;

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
        if(!CanCast()) return -100;

        // With fewer than three own allies the answer is -100 before any candidate is looked at.
        if(GameModel.AlliesCount() < 3) return -100;

        ShadowEraCard best = AI_PickBestTarget();

        // Both limits must hold: 5 health with 1 attack still gives -100.
        if(best.curHealth >= 5 && best.attack >= 2) return 100;

        return -100;
    }



}

public class FriendlyProtectorAttachment_Test : SharpUnit.TestCase
{
    ShadowEraCard testCard;

    public FriendlyProtectorAttachment_Test()
    {
    }

    private static int CARD_NUMBER = 66;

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
    public void ItemUsing()
    {
        ShadowEraCard hero1 = new ShadowEraCard(2, 0);
        GameModel.SetHero(hero1);

        ShadowEraCard hero2 = new ShadowEraCard(3, 1);
        GameModel.SetHero(hero2);


        ShadowEraCard corona = new ShadowEraCard(31, 0);
        ShadowEraCard sky = new ShadowEraCard(21, 0);
        ShadowEraCard seaking = new ShadowEraCard(21, 1);

        GameModel.AddAlly(corona);
        GameModel.AddAlly(sky);
        GameModel.AddAlly(seaking);

        GameModel.SetCurSide(1);

        // Side 1 can attack the side-0 hero and the two side-0 allies. The protector on corona
        // cuts that to 2, and removing it brings back 3.
        Assert.AreEqual(3, GameModel.GetAttackTargets().Count);

        testCard.SetTarget(corona);
        testCard.OnCast();

        Assert.AreEqual(2, GameModel.GetAttackTargets().Count);

        corona.RemoveAttachCards();

        Assert.AreEqual(3, GameModel.GetAttackTargets().Count);
    }

    [SharpUnit.Test]
    public void TestWithMindControl()
    {
        ShadowEraCard hero1Util = new ShadowEraCard(1, 1);
        GameModel.SetHero(hero1Util);

        ShadowEraCard invoker1 = new ShadowEraCard(21, 1);
        ShadowEraCard invoker2 = new ShadowEraCard(21, 1);
        ShadowEraCard invoker3 = new ShadowEraCard(21, 1);
        ShadowEraCard invoker4 = new ShadowEraCard(21, 0);

        GameModel.AddAlly(invoker1);
        GameModel.AddAlly(invoker2);
        GameModel.AddAlly(invoker3);
        GameModel.AddAlly(invoker4);

        invoker4.SetExhausted(false);

        List<ShadowEraCard> attackTargets = GameModel.GetAttackTargets();

        Assert.AreEqual(4, attackTargets.Count);

        GameModel.EndTurn();


        ShadowEraCard curse = new ShadowEraCard(66, 1);
        // Side 1 casts its own copy of this attachment on its ally invoker1. This drops side 0's
        // choices from 4 to 2 on the next turn.
        GameModel.AddHand(curse);
        GameModel.Cast(curse);
        curse.SetTarget(invoker1);
        curse.OnCast();

        Assert.AreEqual(1, invoker1.attachedCards.Count);

        GameModel.EndTurn();

        attackTargets = GameModel.GetAttackTargets();

        Assert.AreEqual(2, attackTargets.Count);

        ShadowEraCard maestro = new ShadowEraCard(126, 0);
        GameModel.AddHand(maestro);

        // After side 0 casts card 126 on invoker1 and the update runs, side 0 has 3 attack targets
        // again.
        GameModel.Cast(maestro);
        maestro.SetTarget(invoker1);
        maestro.OnCast();

        invoker1.Update(3);

        attackTargets = GameModel.GetAttackTargets();

        Assert.AreEqual(3, attackTargets.Count);




    }




}
