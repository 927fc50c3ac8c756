/*
 * Implements an attachment ability that goes onto one target from
 * GetTargets_EnemyAllies_ForAttachment and weakens that card each time it attacks or uses its
 * ability. Init writes the card's fixed stats onto the parent card. CanCast and GetTargets allow
 * casting only while a target exists, and OnCast attaches the parent to the single chosen target.
 * OnEnterCombat applies a 2 base-attack loss and 2 damage to the carrier, and OnCardAbility sends
 * ability use down that same path. The test class builds a new GameModel before each test and
 * checks the penalty through attacks, abilities and a low-health carrier.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class ConsumingFearCard : SpecificCard
{
	public ConsumingFearCard()
	{
	}

	public override void Init()
	{
		parent.cardName = "Consuming Fear";
		
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		// CanCast calls this too, so an empty list here blocks casting.
		return GetTargets_EnemyAllies_ForAttachment();
	}
	
	public override bool CanCast()
	{
		// make sure there is atleast one possible target
		return GetTargets().Count > 0;
	}

	public override void OnCast()
	{
		// Uses only targets[0]; NumberOfTargets is 1, so SetTarget is expected to have filled
		// exactly this slot before OnCast.
		targets[0].AttachCard(parent);
	}

	/// <summary>
	/// The target argument is never read, which lets OnCardAbility pass null.
	/// </summary>
	public override void OnEnterCombat(ShadowEraCard attacker, ShadowEraCard target)
	{
		// make sure this is the attacker
		if(attacker != parent.attachedTo)
			return;
		
		// verify immunity
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
			return;

		// Skips a carrier that already has 0 health or is already in the graveyard, so a dead card
		// gets no second penalty.
		if(attacker.curHealth == 0 || GameModel.GraveyardContains(attacker))
			return;

		// SUCCESS!
		attacker.GainBaseAttack(-2);
		// The health loss is credited to the hero of the parent's side as its source, not to the
		// attachment itself.
		attacker.GainHealth(-2, GameModel.GetHero(parent));
	}

	/// <summary>
	/// Ability use is treated like an attack by this card: the same carrier, immunity and death
	/// checks apply.
	/// </summary>
	public override void OnCardAbility(ShadowEraCard card)
	{
		OnEnterCombat(card, null);
	}
}


public class ConsumingFearCard_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ConsumingFearCard_Test ()
	{
	}
	
	public override void SetUp ()
	{
		// Replaces the shared static model so no test sees cards left by an earlier one.
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(45, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
	}

	[Test]
	public void TestAbility()
	{
		GameModel.AddHand(testCard);

		ShadowEraCard target = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target);

		target.baseHealth = 20;
		target.maxHealth = 20;
		target.curHealth = 20;
		
		int attackBefore = target.attack;

		// setup the ability
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();

		Assert.AreEqual(1, target.attachedCards.Count);

		// cause target enter combat
		ShadowEraCard victim = new ShadowEraCard(21, 0);
		GameModel.AddAlly(victim);

		victim.baseHealth = 20;
		victim.maxHealth = 20;
		victim.curHealth = 20;

		GameModel.Attack(target, victim);

		Assert.AreEqual(attackBefore-2, target.attack);
		// The carrier takes the victim's return damage plus the attachment's 2; for example, with
		// victim.attack of 3 this is 20-3-2 = 15.
		Assert.AreEqual(20-victim.attack-2, target.curHealth);
	}

	[Test]
	public void TestOnGargoyle()
	{
		GameModel.AddHand(testCard);
		
		ShadowEraCard target = new ShadowEraCard(43, 1);
		GameModel.AddAlly(target);
		
		target.baseHealth= 20;
		target.maxHealth = 20;
		target.curHealth = 20;
		
		int attackBefore = target.attack;
		
		// setup the ability
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		
		Assert.AreEqual(1, target.attachedCards.Count);
		
		// cause target enter combat
		ShadowEraCard victim = new ShadowEraCard(21, 0);
		GameModel.AddAlly(victim);
		
		victim.baseHealth = 20;
		victim.maxHealth = 20;
		victim.curHealth = 20;
		
		GameModel.Attack(target, victim);
		
		Assert.AreEqual(attackBefore-2, target.attack);
		// Same as TestAbility, except this target is expected to take 1 less return damage from
		// the victim.
		Assert.AreEqual(20-(victim.attack-1)-2, target.curHealth);
	}

	[Test]
	public void TestDoBeforeAttack()
	{
		GameModel.AddHand(testCard);
		
		ShadowEraCard target = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target);
		
		// Health 2 means the attachment's 2 damage brings the attacker to 0 when it enters combat.
		target.maxHealth = 2;
		target.curHealth = 2;
		target.baseHealth = 2;
		target.baseAttack =  5;
		target.attack = 5;
		
		// setup the ability
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		
		Assert.AreEqual(1, target.attachedCards.Count);
		
		// cause target enter combat
		ShadowEraCard victim = new ShadowEraCard(21, 0);
		GameModel.AddAlly(victim);
		
		victim.maxHealth = 20;
		victim.curHealth = 20;
		victim.baseHealth = 20;
		
		GameModel.Attack(target, victim);
		
		target.Update(2.0f);
		
		// The victim stays at full health, so the test expects the penalty to land before combat
		// damage is dealt.
		Assert.AreEqual(victim.maxHealth, victim.curHealth);
		Assert.True(GameModel.GraveyardContains(target));
	}
	
	[Test]
	public void TestWithAbility()
	{
		GameModel.AddHand(testCard);
		
		ShadowEraCard target = new ShadowEraCard(45, 1);
		GameModel.AddAlly(target);
		
		target.maxHealth = 20;
		target.curHealth = 20;
		target.baseHealth = 20;
		
		int attackBefore = target.attack;
		
		// setup the ability
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		
		Assert.AreEqual(1, target.attachedCards.Count);
		
		// cause target enter combat
		ShadowEraCard victim = new ShadowEraCard(21, 0);
		GameModel.AddAlly(victim);
		
		victim.maxHealth = 20;
		victim.curHealth = 20;
		victim.baseHealth = 20;

		GameModel.Cast(target);
		target.SetTarget(victim);
		target.OnUseAbility();
		// GameModel.OnCardAbility is what reaches this attachment's OnCardAbility; OnUseAbility
		// alone is not relied on for the penalty.
		GameModel.OnCardAbility(target);

		
		Assert.AreEqual(attackBefore-2, target.attack);
		// 20 - 2 = 18: an ability brings no return damage, so only the attachment's 2 damage
		// counts.
		Assert.AreEqual(18, target.curHealth);
	}

	[Test]
	public void TestSourceOfDamage()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(enemyHero);

		GameModel.AddHand(testCard);
		
		ShadowEraCard target = new ShadowEraCard(41, 1);
		GameModel.AddAlly(target);
		target.attack = 1;  // 0 attack should not trigger maw ability
		target.baseAttack = 1;
		
		// setup the ability
		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnCast();
		
		Assert.AreEqual(1, target.attachedCards.Count);
		
		// cause target enter combat & maw attack
		GameModel.Attack(target, enemyHero);

		target.Update(5.0f);
		
		Assert.True(GameModel.GraveyardContains(target));
		Assert.AreEqual(enemyHero.maxHealth-2, enemyHero.curHealth);
	}
}
