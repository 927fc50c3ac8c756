/*
 * Implements an attachment that goes onto the caster's hero and gives its owner one resource
 * whenever an opposing ally is destroyed while disabled or poisoned. CanCast blocks a second copy
 * by scanning the hero's attachments for card number 53 of Prophecies, the same number the tests
 * build. OnDestroyed applies the side, type and status filters before calling CreateResource.
 * SetUp creates three resources and casts the card, so each test expects 4 when the trigger fires
 * and 3 when it does not.
 */
using SharpUnit;
using UnityEngine;

public class ResourceAttachmentCard : SpecificCard
{
	public ResourceAttachmentCard()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	
	public override bool CanCast ()
	{
		// none of my attachments can already be there
		for(int i = 0; i < GameModel.GetHero().attachedCards.Count; i++)
		{
			ShadowEraCard check = GameModel.GetHero().attachedCards[i];
			// A match on any attachment already on the hero refuses the cast; no attachments means
			// it can be cast.
			if(check.IsCardNumber(53, CardSet.Prophecies))
				return false;
		}
		
		return true;
	}
	
	public override void OnCast()
	{
		GameModel.GetHero().AttachCard(parent);
	}
	
	public override void OnDestroyed(ShadowEraCard card)
	{
		// no friendlies this time
		if(card.ownerSide == parent.ownerSide)
			return;
		
		if(card.cardType != CardTypeEnum.Ally)
			return;

		// must be frozen or poisoned
		if(!card.IsDisabled() && !card.isPoisoned)
			return;

		// add the resource
		GameModel.CreateResource(parent.ownerSide);
	}
}

public class ResourceAttachmentCard_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public ResourceAttachmentCard_Test ()
	{
	}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		
		ShadowEraCard hero0 = new ShadowEraCard(3);
		GameModel.SetHero(hero0);
		
		ShadowEraCard hero1 = new ShadowEraCard(3, 1);
		GameModel.SetHero(hero1);
		
		ShadowEraCard res1 = new ShadowEraCard(21,0);
		GameModel.AddResource(res1);
		ShadowEraCard res2 = new ShadowEraCard(21,0);
		GameModel.AddResource(res2);
		ShadowEraCard res3 = new ShadowEraCard(21,0);
		GameModel.AddResource(res3);

		testCard = new ShadowEraCard(53, CardSet.Prophecies);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
	}
	
	public override void TearDown ()
	{
	}
	
	[Test]
	public void TestWithHighCost()
	{
		ShadowEraCard card = new ShadowEraCard(21, 1);
		card.castCost = 4;
		
		GameModel.AddAlly(card);
		card.Disable(2);
		card.Damage(99);
		
		GameModel.Update(10.0f);
		
		// 3 from SetUp plus 1 from the trigger; cost plays no part, as TestWithLowCost shows.
		Assert.AreEqual(4, GameModel.ResourcesCount());
	}
	
	[Test]
	public void TestWithLowCost()
	{
		ShadowEraCard card = new ShadowEraCard(21, 1);
		card.castCost = 3;
		
		GameModel.AddAlly(card);
		card.Disable(2);
		card.Damage(99);
		
		GameModel.Update(10.0f);
		
		Assert.AreEqual(4, GameModel.ResourcesCount());
	}
	
	[Test]
	public void TestNotDisabled()
	{
		ShadowEraCard card = new ShadowEraCard(21, 1);
		card.castCost = 4;
		
		GameModel.AddAlly(card);
		card.Damage(99);
		
		GameModel.Update(10.0f);
		
		// Not disabled or poisoned, so the count stays at 3.
		Assert.AreEqual(3, GameModel.ResourcesCount());
	}
	
	[Test]
	public void TestYourAlly()
	{
		ShadowEraCard card = new ShadowEraCard(21, 0);
		card.castCost = 4;
		
		GameModel.AddAlly(card);
		card.Disable(2);
		card.Damage(99);
		
		GameModel.Update(10.0f);
		
		// The destroyed ally is on the attachment's own side, so no resource is added.
		Assert.AreEqual(3, GameModel.ResourcesCount());
	}

	[Test]
	public void TestWithSacrificalLamb()
	{
		GameModel.SetCurSide(1);

		ShadowEraCard card = new ShadowEraCard(21, 1);
		GameModel.AddAlly(card);
		card.castCost = 3;
		card.Disable(2);

		ShadowEraCard sac = new ShadowEraCard(150, 1);
		GameModel.AddHand(sac);
		GameModel.Cast(sac);
		sac.SetTarget(card);
		sac.OnCast();

		GameModel.Update(10.0f);

		Assert.True(GameModel.GraveyardContains(card));

		GameModel.EndTurn();	// first is enemy and first turn so no bonus. Back to own now

		Assert.AreEqual(4, GameModel.ResourcesCount());
	}
}
