/*
 * Implements an artifact item that changes electric damage by 1 point depending on which side the
 * damaged card is on. CanCast defers to CanCastOnlyOneItem, and OnCast puts the parent into play
 * as an item. The tests check electric damage from an attack and from an ability, against both
 * sides.
 */
using SharpUnit;
using UnityEngine;

public class ElectricWardArtifact : SpecificCard
{
	public ElectricWardArtifact()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 4;
	}
	
	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
	
	/// <summary>
	/// Non-electric damage returns 0. Electric damage returns 1 for a card on the artifact's side
	/// and -1 otherwise; the tests read -1 as one extra damage, so an electric hit of 3 lands as 4
	/// on the other side and as 2 on the owner's side.
	/// </summary>
	public override int GetDamageReduction (ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if(damageType != AttackTypeEnum.Electric)
			return 0;
		
		if(check.ownerSide == parent.ownerSide)
			return 1;

		return -1;
	}
}

public class ElectricWardArtifact_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ElectricWardArtifact_Test ()
	{
	}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(48, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
	}
	
	[Test]
	public void TestElectricDamageByAttack()
	{
		GameModel.AddItem(testCard);
		
		ShadowEraCard atk = new ShadowEraCard(10, CardSet.Prophecies);
		GameModel.AddAlly(atk);
		ShadowEraCard vic = new ShadowEraCard(10, CardSet.Prophecies, 1);
		GameModel.AddAlly(vic);
		vic.curHealth = 10;
		int before = vic.curHealth;

		GameModel.Attack(atk, vic);
		
		// The attack's damage plus the extra 1; the next assertion expects the attacker to take no
		// damage back.
		Assert.AreEqual(before - atk.attack - 1, vic.curHealth);
		Assert.AreEqual(atk.maxHealth, atk.curHealth);
	}
	
	[Test]
	public void TestElectricDamageByAbility()
	{
		GameModel.AddItem(testCard);
		
		ShadowEraCard target = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target);
		target.curHealth = 20;
		target.maxHealth = 20;
		target.baseHealth = 20;
		int before = target.curHealth;
		
		ShadowEraCard card = new ShadowEraCard(74, 0);
		
		card.SetTarget(target);
		card.OnCast();
		GameModel.Update(5.0f);
		
		Assert.AreEqual(before-3-1, target.curHealth);
	}
	
	[Test]
	public void TestElectricFriendly()
	{
		GameModel.AddItem(testCard);
		
		ShadowEraCard target = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target);
		int before = target.curHealth;
		
		// Side 1 casts card 74 against the side-0 ally, so the reduction branch is the one tested.
		GameModel.SetCurSide(1);
		ShadowEraCard card = new ShadowEraCard(74,1);
		
		card.SetTarget(target);
		card.OnCast();
		
		GameModel.Update(5.0f);
		
		// 3 damage minus the 1 point of reduction.
		Assert.AreEqual(before-3+1, target.curHealth);
	}
}
