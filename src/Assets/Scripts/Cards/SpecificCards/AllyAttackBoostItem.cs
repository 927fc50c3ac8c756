/*
 * Puts a card into the item zone that adds 1 to the attack of allies on its owner's side. Casting
 * adds the item and makes each of the current side's allies recompute attack. Whenever an ally
 * recomputes, GetAttackValueChange gives 1 for own allies until the killed flag is set. OnSummoned
 * and ChangeControl make newly summoned or switched allies recompute too. OnKilled sets the flag
 * and recomputes the owner's allies again so the bonus disappears.
 */
using UnityEngine;
using SharpUnit;

public class AllyAttackBoostItem : SpecificCard
{
    /// <summary>
    /// Once set, the +1 stops even though the item may still be listed when allies recompute. It is
    /// reset to false on every cast.
    /// </summary>
    bool killed;

    public AllyAttackBoostItem()
    {
    }

    public override void Init ()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;

        parent.castCost = 3;
    }

    public override void OnCast ()
    {
        killed = false;

        // The item is added before the allies recompute, so GetAttackValueChange is already in
        // effect when UpdateAttack runs below.
        GameModel.AddItem(parent);

        for(int x=0;x<GameModel.AlliesCount();x++)
        {
            ShadowEraCard check = GameModel.GetAlly(x);
            check.UpdateAttack();
        }



    }


    public override void OnSummoned (ShadowEraCard card)
    {
        if(card.ownerSide == parent.ownerSide && card.cardType == CardTypeEnum.Ally)
        {
            card.UpdateAttack();
        }
    }

    public override void OnKilled ()
    {
        killed = true;

        // GetAlly and AlliesCount read the current side. The side is switched to the owner's and
        // then restored, so the item can be killed on either player's turn without later calls
        // reading the wrong board.
        int originalSide = GameModel.CurSide();

        GameModel.SetCurSide(parent.ownerSide);

        for(int x=0;x<GameModel.AlliesCount();x++)
        {
            ShadowEraCard check = GameModel.GetAlly(x);
            check.UpdateAttack();
        }

        GameModel.SetCurSide(originalSide);

    }

    public override void ChangeControl (ShadowEraCard card)
    {
        card.UpdateAttack();
    }


    public override bool CanCast ()
    {
        return CanCastOnlyOneItem();
    }

    /// <summary>
    /// Example from the test: an own ally with attack 2 reads 3 while the item lives and 2 again
    /// after OnKilled. Enemy cards and non-allies never get the bonus.
    /// </summary>
    public override int GetAttackValueChange (ShadowEraCard card)
    {

        if(card.ownerSide != parent.ownerSide) return 0;
        if(card.cardType != CardTypeEnum.Ally) return 0;
        if(killed) return 0;

        return 1;
    }
}

public class AllyAttackBoostItem_Test : SharpUnit.TestCase
{
    ShadowEraCard testCard;

    public AllyAttackBoostItem_Test()
    {
    }

    private static int CARD_NUMBER = 63;

    public override void SetUp ()
    {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);

        GameModel.AddHand(testCard);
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
    public void TestCasted()
    {
        ShadowEraCard invoker = new ShadowEraCard(21, 0);
        ShadowEraCard puwenBloodhelm = new ShadowEraCard(26, 0);

        GameModel.AddAlly(invoker);
        GameModel.AddAlly(puwenBloodhelm);

        Assert.AreEqual(3, invoker.attack);
        Assert.AreEqual(2, puwenBloodhelm.attack);


        GameModel.Cast(testCard);

        Assert.AreEqual(4, invoker.attack);
        Assert.AreEqual(3, puwenBloodhelm.attack);



        // An ally added after the cast picks up the bonus through OnSummoned, 2 becoming 3.
        ShadowEraCard extraArmor = new ShadowEraCard(26, 0);
        Assert.AreEqual(2, extraArmor.attack);
        GameModel.AddAlly(extraArmor);
        Assert.AreEqual(3, extraArmor.attack);



        testCard.OnKilled();

        Assert.AreEqual(3, invoker.attack);
        Assert.AreEqual(2, puwenBloodhelm.attack);
        Assert.AreEqual(2, extraArmor.attack);

    }
}
