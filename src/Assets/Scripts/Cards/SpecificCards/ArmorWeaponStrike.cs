/*
 * Builds a one-target ability that destroys an enemy armor or weapon item. GetTargets scans the
 * opposing item zone for those two sub-types. CanCast and the AI score both depend only on whether
 * that list is empty. OnCast plays a visual on the chosen target, deals 99 damage with a 3.0
 * second value and moves the cast card to the graveyard. The tests check when the card becomes
 * castable and that the enemy hero can no longer attack once its weapon is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class ArmorWeaponStrike : SpecificCard
{
    
    public ArmorWeaponStrike()
    {
    }

    public override void Init ()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ability;

        parent.castCost = 3;
    }

    public override void OnCast ()
    {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        DoEffect("sfx/FireBall", targets[0], 3.0f);
        // Uses the same 3.0 second value as the visual above. The test advances the target with
        // Update(5.0f) before checking the hero, so the outcome is read only after that time has
        // passed.
        targets[0].Damage(99, 3.0f);

        MoveCastCardToGraveyard();

    }

    public override int NumberOfTargets ()
    {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets ()
    {
        List<ShadowEraCard> newTargets = new List<ShadowEraCard>();

        // Only enemy items are scanned, so the caster's own gear is never offered. Other sub-types
        // such as Artifact are skipped even though they count in EnemyItemsCount.
        for(int x=0;x<GameModel.EnemyItemsCount();x++)
        {
            ShadowEraCard check = GameModel.GetEnemyItem(x);

            if(check.cardSubType == CardSubTypeEnum.Armor || check.cardSubType == CardSubTypeEnum.Weapon)
            {
                newTargets.Add(check);
            }
        }

        return newTargets;
    }

    public override bool CanCast ()
    {
        if(GetTargets().Count == 0) return false;

        return true;
    }

    public override float AI_ActionScore ()
    {
        // All-or-nothing: 100 whenever at least one armor or weapon target exists, otherwise -100.
        if(CanCast()) return 100;

        return -100;
    }


}

public class ArmorWeaponStrike_Test : SharpUnit.TestCase
{
    ShadowEraCard testCard;

    public ArmorWeaponStrike_Test()
    {
    }

    private static int CARD_NUMBER = 64;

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
    public void TestCheckCanCast()
    {
        Assert.False(testCard.CanCast());

        ShadowEraCard thiefNecromancer = new ShadowEraCard(63, 1);
        // An Artifact item on side 1 raises the enemy item count to 1 but fails the sub-type
        // filter, so casting stays blocked.
        GameModel.AddItem(thiefNecromancer);

        GameModel.SetCurSide(0);

        Assert.AreEqual(1, GameModel.EnemyItemsCount());
        Assert.False(testCard.CanCast());

        ShadowEraCard enemyNoddachi = new ShadowEraCard(184, 1);
        // The side is set to 1 around AddItem and back to 0, because CanCast looks at enemy items
        // from side 0's point of view.
        GameModel.SetCurSide(1);
        GameModel.AddItem(enemyNoddachi);
        GameModel.SetCurSide(0);

        Assert.True(testCard.CanCast());
    }

    [SharpUnit.Test]
    public void TestCasted()
    {
        ShadowEraCard enemyAlly = new ShadowEraCard(21, 0);
        GameModel.AddAlly(enemyAlly);

        GameModel.SetCurSide(1);

        ShadowEraCard warriorHero = new ShadowEraCard(1, 1);
        GameModel.SetHero(warriorHero);

        Assert.False(warriorHero.CanAttack());

        ShadowEraCard noddachi = new ShadowEraCard(184, 1);
        GameModel.AddHand(noddachi);

        GameModel.Cast(noddachi);
        Assert.True(warriorHero.CanAttack());

        GameModel.SetCurSide(0);

        // Side 0 targets the weapon that side 1 just cast, which had made the side-1 hero able to
        // attack.
        testCard.SetTarget(noddachi);
        testCard.OnCast();

        GameModel.SetCurSide(1);
        noddachi.Update(5.0f);

        Assert.False(warriorHero.CanAttack());

    }

}
