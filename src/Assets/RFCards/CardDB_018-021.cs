/*
 * Defines several hero card behaviours as SpecificCard subclasses, each writing its name, rarity,
 * allowed factions, hero type and max health onto the parent card in Init and overriding ability
 * hooks. These sit alongside SharpUnit test cases that drive ShadowEraCard instances through the
 * static GameModel. A hero's ability generally flows from GetAbilityTargets, which builds a
 * candidate list, through CanUseAbility, which usually checks that list is non-empty, to
 * OnUseAbility, which acts on targets[0]. Two heroes keep a per-turn flag that OnUseAbility sets,
 * OnTurnStart clears, and other hooks such as ambush, stealth or attack change read. Every test
 * SetUp replaces GameModel.model, so no board state carries over between tests.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SharpUnit;

/// <summary>
/// Test case whose SetUp builds a fresh model and registers card CARD_NUMBER as hero; each test
/// then adds cards through GameModel before calling the hero's ability hooks.
/// </summary>
public class se013_Test : TestCase
{
	private ShadowEraCard testCard;
	
	static private int CARD_NUMBER = 13;
	
	public override void SetUp()
	{
		// The static model is replaced first so that SetHero and later Add calls register against
		// an empty game rather than one left by an earlier test.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{
		
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]	
	public void TestValidTargets()
	{
		// The index assertions below expect the hero set here to come first, followed by the two
		// allies in the order they were added.
		ShadowEraCard ally1 = new ShadowEraCard(13, 1);
		GameModel.SetHero(ally1);
		ShadowEraCard ally2 = new ShadowEraCard(21, 1);
		ally2.castCost = 2;
		GameModel.AddAlly(ally2);
		ShadowEraCard ally3 = new ShadowEraCard(21, 1);
		ally3.castCost = 2;
		// ally3 is damaged by 1 before being added and is still expected among the targets, so
		// prior damage does not exclude a card from this list.
		ally3.Damage(1);
		GameModel.AddAlly(ally3);
		
		List<ShadowEraCard> validTargets = testCard.GetAbilityTargets();
		Assert.AreEqual(3, validTargets.Count);
		Assert.True(validTargets[0] == ally1);
		Assert.True(validTargets[1] == ally2);
		Assert.True(validTargets[2] == ally3);
		
		// After OnTurnStart the hero is expected to hold no selected targets.
		testCard.OnTurnStart();
		
		Assert.AreEqual(0, testCard.NumberOfTargets());
		
		validTargets.Clear();
		// The list is reused to check that ally1's AI choice is ally1 itself.
		validTargets.Add(ally1.AI_PickBestTarget());
		Assert.AreEqual(1, validTargets.Count);
		Assert.True(validTargets[0] == ally1);
	}
	
	[Test]	
	public void TestTargetIsDamaged()
	{
		// With no shadow energy set, the ability is expected to be unavailable; after energy is
		// set to 10 below, it is expected to be available.
		Assert.False(testCard.CanUseAbility());
		
		ShadowEraCard ally1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(ally1);
		ShadowEraCard ally2 = new ShadowEraCard(21, 1);
		ally2.castCost = 2;
		GameModel.AddAlly(ally2);
		ShadowEraCard ally3 = new ShadowEraCard(21, 1);
		ally3.castCost = 2;
		GameModel.AddAlly(ally3);
		
		testCard.shadowEnergy = 10;
		Assert.True(testCard.CanUseAbility());
		
		// Two targets are set before a single OnUseAbility; each target is ticked with Update
		// before its health is read, and both are expected at 2.
		testCard.SetTarget(ally2);
		testCard.SetTarget(ally3);
		testCard.OnUseAbility();
		
		ally2.Update(0.1f);
		ally3.Update(0.1f);
		
		Assert.AreEqual(2, ally2.curHealth);
		Assert.AreEqual(2, ally3.curHealth);
		
		// StartTargeting is expected to reset the selection to zero before the hero itself is
		// chosen, which is then expected to end at 28 health.
		testCard.StartTargeting();
		
		Assert.AreEqual(0, testCard.NumberOfTargets());
		testCard.SetTarget(ally1);
		
		testCard.OnUseAbility();
		ally1.Update(0.1f);
		Assert.AreEqual(28, ally1.curHealth);
	}
	
	[Test]
	public void TestNoReductionFromGargoyle()
	{
		ShadowEraCard ally = new ShadowEraCard(43, 1);
		GameModel.AddAlly(ally);
		
		testCard.SetTarget(ally);
		testCard.OnUseAbility();
		ally.Update(2.0f);
		
		// The expectation is exactly 2 below max on card 43, so no reduction is applied to this
		// ability's effect.
		Assert.AreEqual(ally.maxHealth-2, ally.curHealth);
	}
	
	[Test]
	public void TestNoReductionFromArmor()
	{
		ShadowEraCard ally1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(ally1);
		
		ShadowEraCard weapon1 = new ShadowEraCard(176, 1); // Martael
		GameModel.AddItem(weapon1);
		
		ShadowEraCard ally2 = new ShadowEraCard(21, 1); // bard
		GameModel.AddAlly(ally2);
		ally2.maxHealth = 10;
		ally2.curHealth = 10; // should not increase
		
		ShadowEraCard magic1 = new ShadowEraCard(71, 0); // enrage
		magic1.SetTarget(ally2);
		magic1.OnCast();
		
		// Health is restored to max after this check so the ability's own effect is measured from
		// full health.
		Assert.AreEqual(ally2.maxHealth-2, ally2.curHealth);
		
		ally2.curHealth = ally2.maxHealth;
		
		testCard.SetTarget(ally2);
		testCard.OnUseAbility();
		ally2.Update(2.0f);
		
		Assert.AreEqual(ally2.maxHealth-2, ally2.curHealth);
	}
	
	[Test]
	public void TestWithFullMoon()
	{
		GameModel.AddDeck(new ShadowEraCard(21, 1));
		
		ShadowEraCard charles = new ShadowEraCard(1, 1);
		GameModel.SetHero(charles);
		
		testCard.SetTarget(charles);
		testCard.OnUseAbility();
		charles.Update(2.0f);
		Assert.AreEqual(charles.maxHealth-2, charles.curHealth);
		
		// The full-moon card is cast between two EndTurn calls, and the second use is still
		// expected to leave the hero at maxHealth-2, the same as the first.
		GameModel.EndTurn();
		
		ShadowEraCard fullMoon = new ShadowEraCard(117, 1);
		GameModel.AddHand(fullMoon);
		
		GameModel.Cast(fullMoon);
		
		GameModel.EndTurn();
		
		testCard.SetTarget(charles);
		testCard.OnUseAbility();
		charles.Update(2.0f);
		Assert.AreEqual(charles.maxHealth-2, charles.curHealth);
	}
	
	[Test]
	public void TestWithDiscipleOfAldmor()
	{
		ShadowEraCard charles = new ShadowEraCard(1, 1);
		GameModel.SetHero(charles);
	
		// This overload also takes a CardSet, so number 21 from another set is a distinct card; it
		// is expected among the two targets alongside the hero.
		ShadowEraCard disciple = new ShadowEraCard(21, CardSet.Prophecies, 1);
		GameModel.AddAlly(disciple);
		
		List<ShadowEraCard> validTargets = testCard.GetAbilityTargets();
		Assert.AreEqual(2, validTargets.Count);
		Assert.True(validTargets.Contains(disciple));
		
		testCard.SetShadowEnergy(10);
		// The hero is cast through GameModel and its targets are chosen with GameModel.SetTarget;
		// both are expected at maxHealth-2 without any explicit OnUseAbility or Update call.
		GameModel.Cast(testCard);
		
		GameModel.SetTarget(charles, false);
		GameModel.SetTarget(disciple, false);
		
		Assert.AreEqual(charles.maxHealth-2, charles.curHealth);
		Assert.AreEqual(disciple.maxHealth-2, disciple.curHealth);
	}
}

/// <summary>
/// Hero whose ability takes a weapon card from the current hand and plays it directly, then raises
/// that weapon's base attack by 1.
/// </summary>
public class BaduruuCard : SpecificCard
{
	/// <summary>
	/// UsableBy flags are combined with bitwise OR, so either faction may field this hero.
	/// </summary>
	public override void Init()
	{
		parent.cardName = "Baduruu";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Silvat | UsableBy.Dweller;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 28;
	}
	
	/// <summary>
	/// Depends only on having at least one weapon in hand; this method does not check the cost of
	/// 4.
	/// </summary>
	public override bool CanUseAbility()
	{
		if(GetAbilityTargets().Count <= 0)
			return false;
		
		return true;
	}
	
	public override int AbilityCost()
	{
		return 4;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	/// <summary>
	/// Walks the hand by index from 0 to HandCount-1 and keeps cards whose cardSubType is Weapon,
	/// preserving hand order; an empty hand yields an empty list.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		
		for (int i = 0; i < GameModel.HandCount(); i++)
		{
			ShadowEraCard tmpCard = GameModel.GetHand(i);
			if(tmpCard.cardSubType == CardSubTypeEnum.Weapon)
			{
				validTargets.Add(tmpCard);
			}
		}
		return validTargets;
	}
	
	public override void StartTargeting()
	{
		ClearTargets();
		MoveCameraToPlayer();
	}
	
	/// <summary>
	/// targets must hold at least one card before this runs. The card leaves the hand before OnCast
	/// and OnCardCast, then UpdateHand refreshes the hand after the removal, and the +1 base attack
	/// is applied last, once the card has been cast.
	/// </summary>
	public override void OnUseAbility()
	{
		GameModel.RemoveHand(targets[0]);
		targets[0].OnCast();
		GameModel.OnCardCast(targets[0]);
		UpdateHand();
		targets[0].GainBaseAttack(1);
	}
	
	/// <summary>
	/// Scores 100 only when a weapon is in hand and GameModel.GetWeapon(parent) returns null; a
	/// hero already holding a weapon gets -100.
	/// </summary>
	public override float AI_ActionScore()
	{
		if(!CanUseAbility())
			return -100.0f;
		if(GameModel.GetWeapon(parent) != null)
			return -100.0f;
		return 100.0f;
	}
}

/// <summary>
/// Tests expecting card 14's ability to target only weapon cards in hand and to raise the chosen
/// weapon's base attack by 1.
/// </summary>
public class se014_Test : TestCase
{
	private ShadowEraCard testCard;
	
	static private int CARD_NUMBER = 14;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{
    	
	}
	
	[Test]
	public void TestAbility()
	{
		// An ally and a non-weapon hand card act as distractors; only weapon1 is expected as a
		// target.
		ShadowEraCard hero = new ShadowEraCard(13, 1);
		GameModel.SetHero(hero);
		ShadowEraCard ally1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally1);
		
		ShadowEraCard ally2 = new ShadowEraCard(21, 0);
		GameModel.AddHand(ally2);
		
		ShadowEraCard weapon1 = new ShadowEraCard(185, 0); //dragonfang
		GameModel.AddHand(weapon1);
		
		testCard.shadowEnergy = testCard.AbilityCost()*10;
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		
		List<ShadowEraCard> validTargets = testCard.GetAbilityTargets();
		Assert.AreEqual(1, validTargets.Count);
		Assert.True(validTargets[0] == weapon1);
		
		testCard.SetTarget(weapon1);
		testCard.OnUseAbility();
		
		// A freshly built card 185 supplies the unmodified base attack, so the expected value is
		// that base plus 1.
		ShadowEraCard tempCard = new ShadowEraCard(185, 0);
		Assert.AreEqual(tempCard.baseAttack+1, weapon1.baseAttack);
	}
	
	[Test]
	public void TestTargets()
	{
		ShadowEraCard weapon1 = new ShadowEraCard(188, 0); //Glassblade
		GameModel.AddHand(weapon1);
		ShadowEraCard weapon2 = new ShadowEraCard(189, 0); //Kellarian Bow
		GameModel.AddHand(weapon2);
		
		// The target count is checked with three and then five resources; both are expected to
		// give 2, so the resource count does not filter targets.
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		Assert.AreEqual(2,testCard.GetAbilityTargets().Count);
		GameModel.AddResource(new ShadowEraCard(21, 0));
		GameModel.AddResource(new ShadowEraCard(21, 0));
		Assert.AreEqual(2,testCard.GetAbilityTargets().Count);
	}
}

/// <summary>
/// Hero whose ability deals 3 fire damage to one enemy ally and then draws a card.
/// </summary>
public class MajiyaCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Majiya";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Silvat | UsableBy.Odiira;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 26;
	}
	
	public override int AbilityCost()
	{
		return 4;
	}
	
	/// <summary>
	/// Collects enemy allies in board order that accept targeting by this hero through
	/// CanBeTargetedBy(parent); the rest are skipped.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			ShadowEraCard tmpCard = GameModel.GetEnemyAlly(i);
			if(tmpCard.CanBeTargetedBy(parent))
			{
				validTargets.Add(tmpCard);
			}
		}
		return validTargets;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override bool CanUseAbility()
	{
		return (GetAbilityTargets().Count > 0);
	}
	
	public override void OnUseAbility()
	{
		// Immunity only skips the damage; the Draw call after the branch runs in both cases.
		if(targets[0].cardScript.IsImmuneToShadowAbilities())
		{
			// Still draws
		}
		else
		{
			// Damage is passed parent as its source and AttackTypeEnum.Fire as its type, along
			// with the flags as shown.
			targets[0].Damage(3, 0, parent, false, false, AttackTypeEnum.Fire);
		}
		// The draw goes to GameModel.CurSide() rather than parent.ownerSide, so it lands with
		// whichever side is currently acting.
		GameModel.Draw(GameModel.CurSide());
	}
	
	/// <summary>
	/// Scores 20 when the hand holds fewer than 4 cards and 5 otherwise, favouring the draw on a
	/// small hand; this score does not check CanUseAbility.
	/// </summary>
	public override float AI_ActionScore()
	{
		if(GameModel.HandCount() < 4)
			return 20.0f;
		return 5.0f;
	}
	
	public override ShadowEraCard AI_PickBestTarget()
	{
		// Passes the ability's damage of 3 with the same target list.
		return BestTargetForDamage(GetAbilityTargets(), 3);
	}
}

/// <summary>
/// Tests expecting card 15's ability to damage an ally and draw the deck's last card into hand, and
/// to still deal damage when the deck is empty.
/// </summary>
public class se015_Test : TestCase
{
	private ShadowEraCard testCard;
	
	static private int CARD_NUMBER = 15;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{
    	
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestCanUseAbility()
	{
		GameModel.AddDeck(new ShadowEraCard(22, 0));
		GameModel.AddDeck(new ShadowEraCard(24, 0));
		
		ShadowEraCard tmpCard1 = new ShadowEraCard(44, 1);
        ShadowEraCard tmpCard2 = new ShadowEraCard(47, 1);
        GameModel.AddAlly(tmpCard1);
        GameModel.AddAlly(tmpCard2);
		testCard.shadowEnergy = 10;
		
		// The card at index DeckCount-1 is expected to be the one drawn, appearing at hand index 0
		// after the first use.
		ShadowEraCard target = GameModel.GetDeck(GameModel.DeckCount()-1);
		
		testCard.SetTarget(tmpCard2);
		testCard.OnUseAbility();
		Assert.AreEqual(tmpCard2.curHealth, 0);
		Assert.AreEqual(target.cardNumber, GameModel.GetHand(0).cardNumber);
		
		// Clearing exhaustion and targets lets the ability be used a second time in the same test;
		// the second use is expected to leave tmpCard1 at 1 health and two cards in hand.
		testCard.SetAbilityExhausted(false);
		
		testCard.ClearTargets();
		testCard.SetTarget(tmpCard1);
		Assert.True(testCard.CanUseAbility());
		
		testCard.OnUseAbility();
		Assert.AreEqual(1, tmpCard1.curHealth);
		Assert.AreEqual(2, GameModel.HandCount());
	}
	
	[Test]
	public void TestWithEmpyDeck()
	{
		ShadowEraCard tmpCard1 = new ShadowEraCard(21, 1);
        GameModel.AddAlly(tmpCard1);
		
		// With an empty deck, the ally is still expected to lose 3 health, and the hero is
		// expected to lose 1.
		testCard.SetTarget(tmpCard1);
		testCard.OnUseAbility();
		Assert.AreEqual(tmpCard1.maxHealth-3, tmpCard1.curHealth);
		Assert.AreEqual(testCard.maxHealth-1, testCard.curHealth);
	}
}

/// <summary>
/// Hero whose ability brings one ally from the current side's graveyard back into play.
/// </summary>
public class GraveboneCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Gravebone";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Silvat | UsableBy.Odiira;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 26;
	}
	
	public override int AbilityCost()
	{
		return 4;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	/// <summary>
	/// Keeps only Ally-type graveyard cards that accept targeting by this hero and report
	/// CanCast(); the test's nine-card graveyard is expected to yield four targets.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		
		for (int i = 0; i < GameModel.GraveyardCount(); i++)
		{
			ShadowEraCard tmpCard = GameModel.GetGraveyard(i);
			if(tmpCard.cardType == CardTypeEnum.Ally && tmpCard.CanBeTargetedBy(parent) && tmpCard.CanCast())
			{
				validTargets.Add(tmpCard);
			}
		}
		return validTargets;
	}
	
	/// <summary>
	/// Only clears the selection; unlike the other targeting heroes here, the camera is not moved.
	/// </summary>
	public override void StartTargeting()
	{
		ClearTargets();
	}
	
	public override bool CanUseAbility()
	{
		return (GetAbilityTargets().Count > 0);
	}
	
	/// <summary>
	/// The graveyard view is closed first. The card is marked summonedAlready and removed from the
	/// graveyard before AddAllyWithoutSummoning, so it is never in both lists; the tests expect it
	/// to arrive exhausted.
	/// </summary>
	public override void OnUseAbility()
	{
		GraveyardListDisplay.CloseGraveyard();
		targets[0].summonedAlready = true;
		GameModel.RemoveGraveyard(targets[0]);
		GameModel.AddAllyWithoutSummoning(targets[0]);
	}
	
	/// <summary>
	/// Chooses the highest castCost. Because the comparison is &gt;=, a later card wins ties: for
	/// costs [2, 3, 3] the third card is chosen. The result is null when the list is empty.
	/// </summary>
	public override ShadowEraCard AI_PickBestTarget()
	{
		int bestCost = 0;
		ShadowEraCard bestTarget = null;
		
		List<ShadowEraCard> validTargets = GetAbilityTargets();
		for(int i = 0; i < validTargets.Count; ++i)
		{	
			if(validTargets[i].castCost >= bestCost)
			{
				bestCost = validTargets[i].castCost;
				bestTarget = validTargets[i];
			}
		}
		
		return bestTarget;
	}
	
	/// <summary>
	/// The CanUseAbility guard runs first so AI_PickBestTarget has a non-empty list. The score is
	/// 200 when the best card costs at least 3; a best cost of 2 gives -100.
	/// </summary>
	public override float AI_ActionScore()
	{
		if(!CanUseAbility())
			return -100.0f;
		
		ShadowEraCard bestTarget = AI_PickBestTarget();
		if(bestTarget.castCost < 3)
			return -100.0f;
		return 200.0f;
	}
}

/// <summary>
/// Tests expecting card 16's ability to move a graveyard ally into play on its own side.
/// </summary>
public class se016_Test : TestCase
{
	private ShadowEraCard testCard;
	
	static private int CARD_NUMBER = 16;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{
    	
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestCanUseAbility()
	{
		GameModel.AddGraveyard(new ShadowEraCard(88, 0)); // spirit
		GameModel.AddGraveyard(new ShadowEraCard(21, 0)); // bard
		GameModel.AddGraveyard(new ShadowEraCard(88, 0));
		GameModel.AddGraveyard(new ShadowEraCard(22, 0)); // silvat wizard
		GameModel.AddGraveyard(new ShadowEraCard(82, 0));
		GameModel.AddGraveyard(new ShadowEraCard(23, 0)); // dweller warrior
		GameModel.AddGraveyard(new ShadowEraCard(88, 0));
		GameModel.AddGraveyard(new ShadowEraCard(24, 0)); // odiira war priest
		GameModel.AddGraveyard(new ShadowEraCard(88, 0));
		
		GameModel.AddHand(new ShadowEraCard(21, 0)); // bard
		GameModel.AddHand(new ShadowEraCard(21, 0)); // bard
		GameModel.AddHand(new ShadowEraCard(21, 0)); // bard
		GameModel.AddHand(new ShadowEraCard(21, 0)); // bard
		GameModel.AddHand(new ShadowEraCard(21, 0)); // bard
		GameModel.AddHand(new ShadowEraCard(21, 0)); // bard
		GameModel.AddHand(new ShadowEraCard(21, 0)); // bard
		
		testCard.shadowEnergy = 10;
		
		// Before use there are nine graveyard cards, no allies and four expected targets; using
		// the first target is expected to leave 8 in the graveyard and 1 ally.
		Assert.AreEqual(9, GameModel.GraveyardCount());
		Assert.AreEqual(0, GameModel.AlliesCount());
		
		Assert.True(testCard.CanUseAbility());
		Assert.AreEqual(4, testCard.GetAbilityTargets().Count);
		
		testCard.SetTarget(testCard.GetAbilityTargets()[0]);
		testCard.OnUseAbility();
		
		Assert.True(CardTypeEnum.Ally == GameModel.GetAlly(GameModel.AlliesCount()-1).cardType);
		Assert.AreEqual(8, GameModel.GraveyardCount());
		Assert.AreEqual(1, GameModel.AlliesCount());
	}
	
	[Test]
	public void TestDoubleGravebones()
	{
		ShadowEraCard gravebone2 = new ShadowEraCard(16, 1);
		GameModel.SetHero(gravebone2);
		
		ShadowEraCard gripper = new ShadowEraCard(21, 0);
		GameModel.AddGraveyard(gripper);
		ShadowEraCard alolyte = new ShadowEraCard(21, 1);
		GameModel.AddGraveyard(alolyte);

		testCard.shadowEnergy = 10;
		gravebone2.shadowEnergy = 10;

		
		// Only gripper is expected in the count here, so graveyard and ally queries are read for
		// the current side.
		Assert.AreEqual(0, GameModel.AlliesCount());
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.True(GameModel.GraveyardContains(gripper));
		
		testCard.SetTarget(testCard.GetAbilityTargets()[0]);
		testCard.OnUseAbility();
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.True(GameModel.AlliesContains(gripper));
		Assert.AreEqual(0, GameModel.GraveyardCount());
	
		// After EndTurn the second hero revives from its own graveyard, and the first side's
		// revived ally is then expected to count as an enemy ally.
		GameModel.EndTurn();		
		
		gravebone2.SetTarget(gravebone2.GetAbilityTargets()[0]);
		gravebone2.OnUseAbility();
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.True(GameModel.AlliesContains(alolyte));
		Assert.AreEqual(0, GameModel.GraveyardCount());
		
		Assert.AreEqual(1, GameModel.EnemyAlliesCount());
		Assert.True(GameModel.AlliesContains(gripper));
		Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
	}
	
	[Test]
	public void TestWithPortal()
	{
		ShadowEraCard card1 = new ShadowEraCard(21, 0);
		GameModel.AddGraveyard(card1);
		testCard.shadowEnergy = 10;
		
		testCard.SetTarget(card1);
		testCard.OnUseAbility();
		
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.True(GameModel.AlliesContains(card1));
		Assert.AreEqual(0, GameModel.GraveyardCount());
		// The revived card is expected to be exhausted, while card2, added normally with the
		// portal item in play, is not; card3, revived after the portal is added, is still expected
		// to be exhausted.
		Assert.True(card1.isExhausted);
		
		ShadowEraCard weapon1 = new ShadowEraCard(77, 0); //portal
		GameModel.AddItem(weapon1);
		ShadowEraCard card2 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(card2);
		Assert.False(card2.isExhausted);
		
		ShadowEraCard card3 = new ShadowEraCard(21, 0);
		GameModel.AddGraveyard(card3);
		
		// StartTargeting clears the earlier selection so card3 becomes targets[0].
		testCard.StartTargeting();
		testCard.SetTarget(card3);
		testCard.OnUseAbility();
		Assert.AreEqual(3, GameModel.AlliesCount());
		Assert.True(GameModel.AlliesContains(card3));
		Assert.AreEqual(0, GameModel.GraveyardCount());
		Assert.True(card3.isExhausted);
	}
}

/// <summary>
/// Hero whose ability, until its next turn start, gives its own weapon +2 attack and makes the hero
/// itself report ambush.
/// </summary>
public class DarkclawCard : SpecificCard
{
	/// <summary>
	/// Set by OnUseAbility and cleared in OnTurnStart; read by CheckHasAmbush, OnSummoned and
	/// GetAttackValueChange.
	/// </summary>
	private bool isUsedAbility = false;
	
	public override void Init()
	{
		parent.cardName = "Darkclaw";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Silvat | UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 28;
	}
	
	public override int AbilityCost()
	{
		return 3;
	}
	
	public override bool CanUseAbility()
	{
		// Always true, with no target or flag check; a second use in the same turn just sets the
		// flag again.
		return true;
	}
	
	/// <summary>
	/// Ambush is reported only for the parent hero itself, and only while the flag is set.
	/// </summary>
	public override bool CheckHasAmbush(ShadowEraCard check)
	{
		if(!isUsedAbility)
			return false;
		if(check != parent)
			return false;
		
		return true;
	}
	
	public override void OnUseAbility()
	{
		// The flag is set before the weapon's UpdateAttack is called; GetAttackValueChange returns
		// 2 only while it is set.
		isUsedAbility = true;
		ShadowEraCard weapon =  GameModel.GetWeapon(parent);
		if(weapon != null)
			weapon.UpdateAttack();
	}
	
	public override void OnSummoned(ShadowEraCard card)
	{
		// A weapon entering play on the hero's side while the flag is set is recalculated at once,
		// so a weapon equipped after the ability is also covered.
		if(isUsedAbility && card.cardSubType == CardSubTypeEnum.Weapon && card.ownerSide == parent.ownerSide)
		{
			card.UpdateAttack();
		}
	}
	
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		// Gives +2 only to the card GameModel.GetWeapon(parent) returns and 0 to every other card;
		// in the test, card2 is expected to lose attackBuff+2.
		if(isUsedAbility && card == GameModel.GetWeapon(parent))
			return 2;
		return 0;
	}
	
	public override void OnTurnStart()
	{
		// When the flag was set, it is cleared and the weapon is recalculated so the +2 is
		// removed; otherwise nothing is done.
		if(isUsedAbility)
		{
			isUsedAbility = false;
			ShadowEraCard weapon =  GameModel.GetWeapon(parent);
			if(weapon != null)
				weapon.UpdateAttack();
		}
	}
}

public class se017_Test : TestCase
{
	private ShadowEraCard testCard;
	
	static private int CARD_NUMBER = 17;
	
	public override void SetUp()
	{
		// Unlike the other cases, SetUp does not register the hero; TestDamage calls SetHero
		// itself.
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
    	
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestDamage()
	{
		GameModel.SetHero(testCard);
		
		ShadowEraCard card1 = new ShadowEraCard(45, 1); //  silvat shield warrior
		GameModel.AddAlly(card1);
		ShadowEraCard card2 = new ShadowEraCard(45, 1); //  silvat shield warrior
		GameModel.AddAlly(card2);
		ShadowEraCard card3 = new ShadowEraCard(45, 1); //  silvat shield warrior
		GameModel.AddAlly(card3);
		ShadowEraCard card4 = new ShadowEraCard(45, 1); //  silvat shield warrior
		GameModel.AddAlly(card4);
		ShadowEraCard weapon1 = new ShadowEraCard(184, 0); //dragon fangs
		GameModel.AddItem(weapon1);
		// The weapon's attack is recorded before the ability is used, so later expectations can
		// add the 2 on top of it.
		int attackBuff = weapon1.attack;
		
		GameModel.EndTurn();
		
		int healthValue = testCard.maxHealth;		
		
		// Before the ability, the attacker is expected to take weapon1.attack back, and the hero
		// to take card1.attack.
		GameModel.Attack(card1, testCard);
		Assert.AreEqual(card1.maxHealth-weapon1.attack, card1.curHealth);
		Assert.AreEqual(healthValue-card1.attack, testCard.curHealth);
		
		GameModel.EndTurn();
		// After this use, the hero attacking is expected to deal attackBuff+2 and take no damage
		// back; when card3 attacks on the next turn, it is also expected to take attackBuff+2.
		testCard.OnUseAbility();
		
		healthValue = testCard.curHealth;
		
		GameModel.Attack(testCard, card2);
		Assert.AreEqual(card2.maxHealth-attackBuff-2, card2.curHealth);
		Assert.AreEqual(healthValue, testCard.curHealth);
		
		healthValue = testCard.curHealth;
		
		GameModel.EndTurn();
		GameModel.Attack(card3, testCard);
		Assert.AreEqual(card3.maxHealth-attackBuff-2, card3.curHealth);
		Assert.AreEqual(healthValue-card3.attack, testCard.curHealth);
		
		// After one more EndTurn, both the +2 and the absence of return damage are expected to be
		// gone.
		GameModel.EndTurn();
		healthValue = testCard.curHealth;
		
		GameModel.Attack(testCard, card4);
		Assert.AreEqual(card4.maxHealth-attackBuff, card4.curHealth);
		Assert.AreEqual(healthValue-card4.attack, testCard.curHealth);
	}
}

/// <summary>
/// Hero whose ability, once per turn, gives stealth to cards on its own side.
/// </summary>
public class MoonstalkerCard : SpecificCard
{
	/// <summary>
	/// Set by OnUseAbility, read by CanUseAbility and CheckHasStealth, and cleared in OnTurnStart.
	/// </summary>
	private bool usedAbility = false;
	private Shader current;
	
	public override void Init()
	{
		parent.cardName = "Moonstalker";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Silvat | UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 28;
	}
	
	public override int AbilityCost()
	{
		return 3;
	}
	
	public override bool CanUseAbility()
	{
		if(!usedAbility)
			return true;
		return false;
	}
	
	public override void OnUseAbility()
	{
		usedAbility = true;
	}
	
	/// <summary>
	/// Applies to every card whose ownerSide matches the hero's, including allies cast later in the
	/// same turn, unless that card is immune to shadow abilities.
	/// </summary>
	public override bool CheckHasStealth(ShadowEraCard check)
	{
		if(!usedAbility)
			return false;
		if(check.ownerSide != parent.ownerSide)
			return false;
		if(check.cardScript.IsImmuneToShadowAbilities())
			return false;
		return true;
	}
	
	public override void OnTurnStart()
	{
		// Cleared without any check; the tests expect stealth to last through the opponent's turn
		// and to be gone two EndTurn calls later.
		usedAbility = false;
	}
	
	public override float AI_ActionScore()
	{
		// Scores 100 only while the ability is unused and the enemy has at least two allies;
		// otherwise -100.
		if(CanUseAbility() && GameModel.EnemyAlliesCount() >= 2)
			return 100.0f;
		return -100.0f;
	}
}

/// <summary>
/// Tests of card 18's stealth ability against attack targets and card targets.
/// </summary>
public class se018_Test : TestCase
{
	private ShadowEraCard testCard;
	
	static private int CARD_NUMBER = 18;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{
    	
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestOnAbility()
	{
		
		ShadowEraCard testAlly = new ShadowEraCard(47, 0); // Conjurer
		GameModel.AddAlly(testAlly);
		
		// Switching to side 1 adds cards for the opponent; before the ability, two attack targets
		// are expected, and cardInHand keeps 2 targets throughout, so stealth is expected to
		// affect only attack targets.
		GameModel.SetCurSide(1);
		ShadowEraCard cardInHand = new ShadowEraCard(71, 1);
		GameModel.AddHand(cardInHand);
		ShadowEraCard opposingAlly = new ShadowEraCard(21, 1); // bard
		GameModel.AddAlly(opposingAlly);
		List<ShadowEraCard> validTargets = GameModel.GetAttackTargets(null, false);
		Assert.AreEqual(2, validTargets.Count);
		validTargets = cardInHand.GetTargets();
		Assert.AreEqual(2, validTargets.Count);
		validTargets = opposingAlly.GetTargets();
		Assert.AreEqual(2, validTargets.Count);
		GameModel.SetCurSide(0);
		testCard.shadowEnergy = 3;
		testCard.OnUseAbility();
		
		GameModel.EndTurn();
		validTargets = GameModel.GetAttackTargets(null, false);
		Assert.AreEqual(0, validTargets.Count);
		validTargets = cardInHand.GetTargets();
		Assert.AreEqual(2, validTargets.Count);
		GameModel.EndTurn();
		GameModel.EndTurn();
		validTargets = GameModel.GetAttackTargets(null, false);
		Assert.AreEqual(2, validTargets.Count);
		validTargets = cardInHand.GetTargets();
		Assert.AreEqual(2, validTargets.Count);
		validTargets = opposingAlly.GetTargets();
		Assert.AreEqual(2, validTargets.Count);
	}
	
	[Test]
	public void TestWithNewAllies()
	{
		ShadowEraCard testAlly = new ShadowEraCard(47, 0); // Conjurer
		GameModel.AddAlly(testAlly);
		
		GameModel.SetCurSide(1);
		ShadowEraCard opposingAlly = new ShadowEraCard(21, 1); // bard
		GameModel.AddAlly(opposingAlly);
		List<ShadowEraCard> validTargets = GameModel.GetAttackTargets(null, false);
		Assert.AreEqual(2, validTargets.Count);
		validTargets = opposingAlly.GetTargets();
		Assert.AreEqual(2, validTargets.Count);
		
		GameModel.SetCurSide(0);
		testCard.shadowEnergy = 3;
		testCard.OnUseAbility();
		
		ShadowEraCard ally1 = new ShadowEraCard(21, 0);
		GameModel.AddHand(ally1);
		// An ally cast after the ability is expected to have stealth and to count among the three
		// attack targets later; an ally cast in a later turn is expected to have none.
		GameModel.Cast(ally1);
		
		Assert.True(GameModel.CheckHasStealth(ally1));
		
		GameModel.EndTurn();
		
		validTargets = GameModel.GetAttackTargets(null, false);
		Assert.AreEqual(0, validTargets.Count);
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		validTargets = GameModel.GetAttackTargets(null, false);
		Assert.AreEqual(3, validTargets.Count);
		validTargets = opposingAlly.GetTargets();
		Assert.AreEqual(3, validTargets.Count);
		
		GameModel.EndTurn();
		
		ShadowEraCard ally2 = new ShadowEraCard(21, 0);
		GameModel.AddHand(ally2);
		GameModel.Cast(ally2);
		Assert.False(GameModel.CheckHasStealth(ally2));
	}
}
