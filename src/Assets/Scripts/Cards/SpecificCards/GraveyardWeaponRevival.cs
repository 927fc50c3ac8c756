/*
 * Builds an artifact item that gives its owner's weapons +1 attack and can once bring a weapon
 * back from the graveyard. While usedAbility is false, GetAttackValueChange adds 1 to weapons on
 * the owner's side. OnCast and OnSummoned make the present or newly summoned weapon recompute so
 * the bonus shows at once. The free ability picks a graveyard weapon that is targetable and
 * castable, recasts it, raises its base attack by 1 and destroys this artifact. Using the ability
 * and being killed both set usedAbility, ending the temporary +1. OnKilled then makes the hero's
 * weapon recompute.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SharpUnit;

public class GraveyardWeaponRevival : SpecificCard
{
	/// <summary>
	/// Gates the +1 weapon bonus. It is false from cast until the ability fires or the card is
	/// killed.
	/// </summary>
	private bool usedAbility;
    
    public GraveyardWeaponRevival()
    {
    }

    public override void Init ()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;

        parent.castCost = 5;
    }

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}

	public override bool CanUseAbility ()
	{
		// The ability is usable only while at least one graveyard card passes the filter in
		// GetAbilityTargets.
		return(GetAbilityTargets().Count > 0);
	}

	public override int AbilityCost ()
	{
		return 0;
	}

    public override void OnCast ()
    {
		usedAbility = false;
        GameModel.AddItem(parent);

        ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero());
        if(weapon != null)
		{
			// Attack is read before UpdateAttack so the buff effect plays only when this item
			// actually raised it, e.g. noddachi going from 1 to 2.
			int originalAttack = weapon.attack;

			weapon.UpdateAttack();

			if(weapon.attack > originalAttack)
			{
				DoEffect("sfx/PriestBuff", weapon, 3.0f);
			}
        }
    }

	public override int GetAttackValueChange (ShadowEraCard card)
	{
		if(!usedAbility && card.cardSubType == CardSubTypeEnum.Weapon && card.ownerSide == parent.ownerSide)
		{
			return 1;
		}
		return 0;
	}


	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override void StartTargeting ()
	{
        MoveToCastPosition();
		MoveCameraToAll();
	}

	public override List<ShadowEraCard> GetAbilityTargets ()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard>();

		for(int x=0;x<GameModel.GraveyardCount();x++)
		{
			ShadowEraCard check = GameModel.GetGraveyard(x);

			// A weapon must also pass its own CanCast. In the sledgehammer test, graveyard weapons
			// are offered only after the equipped weapon has broken and gone to the graveyard.
			if(check.cardSubType == CardSubTypeEnum.Weapon && check.CanBeTargetedBy(parent) && check.CanCast())
			{
				targets.Add(check);
			}
		}

		return targets;
	}

	public override void OnSummoned (ShadowEraCard card)
	{
        if(!usedAbility && card.cardSubType == CardSubTypeEnum.Weapon && card.ownerSide == parent.ownerSide)
		{
			card.UpdateAttack();
		}
	}

	public override void OnUseAbility ()
	{
        // Set before the weapon is recast, so any attack recomputed from here on leaves out the
        // temporary +1. The revived weapon instead gets a lasting +1 from GainBaseAttack below.
        usedAbility = true;
        GraveyardListDisplay.CloseGraveyard();

        // The weapon leaves the graveyard and is flagged summonedAlready before its own OnCast
        // returns it to play. The test then finds it as the hero's weapon, with the replaced one
        // in the graveyard.
        GameModel.RemoveGraveyard(targets[0]);

        targets[0].summonedAlready = true;

        targets[0].OnCast();

        targets[0].GainBaseAttack(1);

        // Destroys the artifact after one use, so each copy can revive at most one weapon.
        parent.Damage(99);
	}

	public override void OnKilled ()
	{
		usedAbility = true;

        parent.SetAbilityExhausted(false);

		// Uses GetHero(parent), the owner's hero, rather than the current side's hero. The owner's
		// weapon loses the bonus on whichever side's turn the artifact dies.
		ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero(parent));

		if(weapon != null)
		{
			weapon.UpdateAttack();
		}
	}
}

public class GraveyardWeaponRevival_Test : SharpUnit.TestCase
{
    ShadowEraCard testCard;

    public GraveyardWeaponRevival_Test()
    {
    }

    private static int CARD_NUMBER = 62;

    public override void SetUp ()
    {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);

        // dummy hero
        ShadowEraCard hero = new ShadowEraCard(1, 0);
        GameModel.SetHero(hero);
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
    public void TestCastable()
    {
		ShadowEraCard stealthSamurai = new ShadowEraCard(182, 0);
        GameModel.AddItem(stealthSamurai);

		Assert.AreEqual(2, stealthSamurai.attack);
		Assert.True(testCard.CanCast());
    }


    [SharpUnit.Test]
    public void TestDamaged()
    {
		ShadowEraCard noddachi = new ShadowEraCard(184, 0);
        GameModel.AddItem(noddachi);

		Assert.AreEqual(1, noddachi.attack);

        testCard.SetTarget(noddachi);
        testCard.OnCast();

        noddachi.Update(3f);

		Assert.AreEqual(2, noddachi.attack);

		ShadowEraCard enemyFootman = new ShadowEraCard(46, 1);
        GameModel.AddAlly(enemyFootman);

        // The hero attacks with noddachi raised to 2. The test expects the footman at 3 health
        // afterwards.
        GameModel.Attack(GameModel.GetHero(), enemyFootman);

		enemyFootman.Update(3f);
		Assert.AreEqual(3, enemyFootman.curHealth);


    }


    [SharpUnit.Test]
    public void TestDestroyed()
    {
        ShadowEraCard deadWeapon = new ShadowEraCard(185, 0); // polishedsword
        GameModel.AddGraveyard(deadWeapon);

        ShadowEraCard enemyFootman = new ShadowEraCard(46, 1);
        GameModel.AddAlly(enemyFootman);

        ShadowEraCard noddachi = new ShadowEraCard(184, 0);
        GameModel.AddItem(noddachi);

        testCard.OnCast();

        GameModel.Attack(GameModel.GetHero(), enemyFootman);
		Assert.AreEqual(3, enemyFootman.curHealth);
		Assert.AreEqual(2, GameModel.ItemsCount());

        Assert.AreEqual(1, GameModel.GraveyardCount());

        testCard.SetTarget(deadWeapon);
        testCard.OnUseAbility();

        testCard.Update(2.0f);

        Assert.AreEqual(2, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(noddachi));

        ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero());
        Assert.True(weapon == deadWeapon);

    }

    [SharpUnit.Test]
    public void TestSledgehammer()
    {
        ShadowEraCard deadWeapon = new ShadowEraCard(185, 0); // polishedsword
        GameModel.AddGraveyard(deadWeapon);

        ShadowEraCard enemyFootman = new ShadowEraCard(46, 1);
        GameModel.AddAlly(enemyFootman);

        ShadowEraCard sledgehammer = new ShadowEraCard(199, CardSet.Fates, 0); // fates edition
        GameModel.AddItem(sledgehammer);
        // With durability 1 the sledgehammer breaks after one attack. That moves it to the
        // graveyard and turns the other graveyard weapons into valid targets.
        sledgehammer.durability = 1;

        ShadowEraCard brutalweapon = new ShadowEraCard(181, CardSet.Fates, 0); // fates edition
        GameModel.AddGraveyard(brutalweapon);

        testCard.OnCast();

        Assert.False(testCard.GetAbilityTargets().Contains(deadWeapon));
        Assert.False(testCard.GetAbilityTargets().Contains(brutalweapon));

        GameModel.Attack(GameModel.GetHero(), enemyFootman);
        Assert.True(GameModel.GraveyardContains(sledgehammer));

        Assert.True(testCard.GetAbilityTargets().Contains(deadWeapon));
        Assert.True(testCard.GetAbilityTargets().Contains(brutalweapon));
        Assert.True(testCard.GetAbilityTargets().Contains(sledgehammer));

        testCard.SetTarget(deadWeapon);
        testCard.OnUseAbility();

        testCard.Update(2.0f);

        Assert.AreEqual(3, GameModel.GraveyardCount());

        ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero());
        Assert.True(weapon == deadWeapon);

    }

}
