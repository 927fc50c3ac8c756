/*
 * Builds an attachment ability that sits on the caster's hero and heals that hero by 2 whenever an
 * enemy ally is destroyed. CanCast refuses a second copy with the same card number and set on the
 * hero. OnCast attaches the card and records the hero in attachedTo. OnDestroyed ignores cards on
 * the hero's side and anything that is not an ally. The test shows health 20 becoming 22 after an
 * enemy ally dies, with no further gain once attachments are removed.
 */
using UnityEngine;
using SharpUnit;

public class HeroHealOnKillAttachment : SpecificCard
{
    
    public HeroHealOnKillAttachment()
    {
    }

    public override void Init ()
    {
        parent.rarity = RarityEnum.Uncommon;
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
            // Both number and set must match, so a copy from a different card set can still be
            // cast.
            if(hero.attachedCards[x].cardNumber == parent.cardNumber && hero.attachedCards[x].cardSet == parent.cardSet) return false;
        }

        return true;
    }

    public override void OnCast ()
    {
        ShadowEraCard hero = GameModel.GetHero();

        parent.attachedTo = GameModel.GetHero();

        hero.AttachCard(parent);

        DoEffect("sfx/PriestBuff", hero, 3.0f);
    }

    public override void OnDestroyed (ShadowEraCard card)
    {
        // Compares with the hero's side rather than the current side, so the trigger does not
        // depend on whose turn it is.
        if(card.ownerSide == parent.attachedTo.ownerSide) return;

        if(card.cardType != CardTypeEnum.Ally) return;


        // Each qualifying death heals by 2 (20 to 22 in the test), and the hero is also passed as
        // the source of the heal.
        parent.attachedTo.Heal(2, parent.attachedTo);
    }
}

public class HeroHealOnKillAttachment_Test : SharpUnit.TestCase
{
    ShadowEraCard testCard;

    public HeroHealOnKillAttachment_Test()
    {
    }

    private static int CARD_NUMBER = 68;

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
    public void TargetHeroIsHealed()
    {
        ShadowEraCard hero1 = new ShadowEraCard(1, 0); // warrior hero card
        GameModel.SetHero(hero1);

        hero1.curHealth = 20;
        hero1.attack = 4;

        testCard.SetTarget(hero1);

        testCard.OnCast();

        ShadowEraCard hero2 = new ShadowEraCard(1, 1); // warrior hero card
        GameModel.SetHero(hero2);

        ShadowEraCard enemyAlly = new ShadowEraCard(21, 1);
        GameModel.AddAlly(enemyAlly);

        enemyAlly.Damage(99);

        enemyAlly.Update(2f);

        Assert.AreEqual(22, hero1.curHealth);

        hero1.RemoveAttachCards();

        ShadowEraCard enemyAlly2 = new ShadowEraCard(22, 1);
        GameModel.AddAlly(enemyAlly2);

        enemyAlly2.curHealth = 2; // weak
        enemyAlly2.Damage(99);

        enemyAlly2.Update(2f);

        Assert.AreEqual(22, hero1.curHealth);

    }
}
