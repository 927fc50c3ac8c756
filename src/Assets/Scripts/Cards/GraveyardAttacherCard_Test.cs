/*
 * Checks that the ability is refused with no suitable graveyard card, accepted once card 154 is in
 * the graveyard, and that using it attaches that card and raises attack by 2.
 */
using UnityEngine;
using System;
using SharpUnit;

public class GraveyardAttacherCard_Test : TestCase
{
	private ShadowEraCard testCard;
	public GraveyardAttacherCard_Test() : base()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(95, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
		
	}


	[Test]
	public void TestCostResourceAndCanCast ()
	{
		GameModel.SetCurSide(0);
		
		GameModel.AddAlly(testCard);
		testCard.SetExhausted(false);
		
		Assert.AreEqual(0, GameModel.availableMana);
		Assert.AreEqual(0, testCard.GetTargets().Count);
		// No mana and an empty graveyard: the ability has no targets.
		Assert.False(testCard.CanUseAbility());
		
		ShadowEraCard res1 = new ShadowEraCard(26, 0);
		ShadowEraCard res2 = new ShadowEraCard(26, 0);
	
		GameModel.AddResource(res1);
		GameModel.AddResource(res2);

		Assert.AreEqual(2, GameModel.ResourcesCount());
		
		GameModel.UpdateAvailableMana();
		
		Assert.AreEqual(2, GameModel.availableMana);
	
		Assert.AreEqual(0, testCard.GetTargets().Count);
		Assert.False(testCard.CanUseAbility());
		
		GameModel.AddGraveyard(new ShadowEraCard(21, 0));
		GameModel.AddGraveyard(new ShadowEraCard(65, 0));
		GameModel.AddGraveyard(new ShadowEraCard(67, 0));
		
		// Three graveyard cards are present, but none is expected to qualify as an attachment for
		// this ally.
		Assert.False(testCard.CanUseAbility());

		ShadowEraCard pregnant = new ShadowEraCard(154, 0);
		GameModel.AddHand(pregnant);
		GameModel.AddGraveyard(pregnant);

		// Card 154 is the first graveyard card that passes all of GetAbilityTargets' checks.
		Assert.True(testCard.CanUseAbility());				
		
		int attack = testCard.attack;
		
		GameModel.Cast(testCard);
		
		testCard.SetTarget(pregnant);
		testCard.OnUseAbility();
		
		Assert.AreEqual(1, testCard.attachedCards.Count);
		// One card is attached, and the asserted attack gain from it is 2.
		Assert.AreEqual(attack+2, testCard.attack);
	}
}
