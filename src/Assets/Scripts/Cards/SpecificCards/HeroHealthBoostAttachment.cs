/*
 * Builds an attachment ability that raises the caster's hero's health by 10 while attached.
 * CanCast refuses a second copy with the same number and set on the hero. OnCast attaches the
 * card, records the hero in attachedTo and plays a buff effect. GetHealthValueChange returns 10
 * only for that hero.
 */
using UnityEngine;
using SharpUnit;

public class HeroHealthBoostAttachment : SpecificCard
{
    
    public HeroHealthBoostAttachment()
    {
    }

    public override void Init ()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;

        parent.castCost = 4;
    }


    public override int NumberOfTargets ()
    {
        return 0;
    }

    public override bool CanCast ()
    {
        ShadowEraCard hero = GameModel.GetHero();

        for(int x=0;x<hero.attachedCards.Count;x++)
        {
            if(hero.attachedCards[x].cardNumber == parent.cardNumber && hero.attachedCards[x].cardSet == parent.cardSet) return false;
        }

        return true;
    }

    public override void OnCast ()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        ShadowEraCard hero = GameModel.GetHero();
        parent.attachedTo = GameModel.GetHero();
        hero.AttachCard(parent);

        DoEffect("sfx/PriestBuff", parent.attachedTo, 3.0f);

    }

    public override int GetHealthValueChange (ShadowEraCard card)
    {
        // Only the recorded hero gets the bonus. The test shows 30 + 10 = 40 while attached and 30
        // again after RemoveAttachCards.
        if(card != parent.attachedTo) return 0;

        return 10;

    }
}

public class HeroHealthBoostAttachment_Test : SharpUnit.TestCase
{
    ShadowEraCard testCard;

    public HeroHealthBoostAttachment_Test()
    {
    }

    private static int CARD_NUMBER = 65;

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
    public void UsingItem()
    {
        ShadowEraCard hero = new ShadowEraCard(1, 0); // warrior hero card
        GameModel.SetHero(hero);

        // put card into item zone
        GameModel.AddItem(testCard);

        // CanCast checks only the hero's attachments, so this card sitting in the item zone does
        // not block it.
        Assert.AreEqual(true, testCard.CanCast());

        GameModel.AddHand(testCard);

        // cast
        GameModel.Cast(testCard);

        Assert.AreEqual(40, hero.curHealth);

        hero.RemoveAttachCards();

        Assert.AreEqual(30, hero.curHealth);

    }
}
