/*
 * Implements an ability that deals 1 electric damage to each of up to two different targets from
 * GetTargets_DifferentEnemies. The damage is credited to GameModel.GetHero(). NumberOfTargets asks
 * for 2, but CanCast needs only one candidate to exist. OnCast moves the camera, plays the effect,
 * applies the damage, clears the targets and sends the card to the graveyard.
 */
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class LightningStrikeCard : SpecificCard
{
	public LightningStrikeCard()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override bool CanCast ()
	{
		if(GetTargets().Count > 0)
			return true;
		
		return false;
	}
	
	public override List<ShadowEraCard> GetTargets ()
	{
		return GetTargets_DifferentEnemies();
	}
	
	public override int NumberOfTargets ()
	{
		return 2;
	}
	
	public override void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		// FX on both targets and damage
		for(int i = 0; i < targets.Count; i++)
		{
			DoEffect("sfx/Lightning", targets[i], 3.5f);
			// Deals 1 damage of type Electric, so electric modifiers such as the ward's
			// GetDamageReduction take part.
			targets[i].Damage(1, 1.5f, GameModel.GetHero(), false,false,AttackTypeEnum.Electric);
		}
		
		// move to graveyard
		targets.Clear();
		MoveCastCardToGraveyard();
	}
}

public class LightningStrikeCard_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public LightningStrikeCard_Test ()
	{
	}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(47, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
	}
	
	[Test]
	public void TestAbility()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);

		ShadowEraCard target1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target1);
		
		ShadowEraCard target2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target2);

		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		testCard.SetTarget(target1);
		testCard.SetTarget(target2);
		testCard.OnCast();
		
		// Each target loses exactly 1 from its max health.
		Assert.AreEqual(target1.maxHealth-1, target1.curHealth);
		Assert.AreEqual(target2.maxHealth-1, target2.curHealth);
	}
}
