/*
 * Armor that brings back its owner's Undead allies. OnDestroyed records each ally of the owner's
 * side that is Undead and not on fire. OnEnterGraveyard then moves a recorded ally from the
 * graveyard back to the field without summoning, marks it revived by this card and queues it.
 * OnTurnStart readies every queued ally and empties the queue. This only works when OnDestroyed
 * runs before OnEnterGraveyard for the same card. The test casts a burning spell twice and checks
 * ally and graveyard counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharredCowl : SpecificCard
{
	/// <summary>
	/// Allies seen dying but not yet seen entering the graveyard; OnDestroyed fills this list and
	/// OnEnterGraveyard drains it.
	/// </summary>
	List<ShadowEraCard> alliesToRevive = new List<ShadowEraCard>();
	/// <summary>
	/// Revived allies waiting to be readied at the next turn start.
	/// </summary>
	List<ShadowEraCard> alliesToReady = new List<ShadowEraCard>();

	public override void Init()
	{
		parent.cardName = "Charred Cowl of the Damned";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Undead | UsableBy.Homunculus;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 7;
		parent.defense = 2;
		parent.durability = 5;
	}

	public override bool CanCast()
	{
		return true;
	}

	public override void OnDestroyed(ShadowEraCard card)
	{
		if (card.cardType != CardTypeEnum.Ally)
		{
			return;
		}

		if (parent.ownerSide != card.ownerSide)
		{
			return;
		}

		if (card.cardSubType != CardSubTypeEnum.Undead)
		{
			return;
		}

		// Burning allies are never recorded, so they stay dead.
		if (card.isOnFire)
		{
			return;
		}

		alliesToRevive.Add(card);
	}

	public override void OnEnterGraveyard(ShadowEraCard check)
	{
		if (alliesToRevive.Contains(check))
		{
			// If the card is not actually in the graveyard, it is still dropped from the pending
			// list, so it cannot be revived later.
			if (GameModel.GraveyardContains(check))
			{
				// Attachments are stripped before the ally returns to the field.
				check.RemoveAttachCards();
				GameModel.RemoveGraveyard(check);
				GameModel.AddAllyWithoutSummoning(check);

				check.revived = true;
				check.revivedBy = parent;
				alliesToReady.Add(check);
			}

			alliesToRevive.Remove(check);
		}
	}

	public override void OnTurnStart()
	{
		//ready any allies that have been revived this turn
		for (int i = 0; i < alliesToReady.Count; i++)
		{
			alliesToReady[i].SetExhausted(false);
		}

		// Clearing the queue means each revived ally is readied only once.
		alliesToReady.Clear();
	}
}

public class sf180_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(180, CardSet.Fates, 0);
		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		GameModel.SetHero(new ShadowEraCard(1, 0));

		GameModel.Cast(testCard);

		ShadowEraCard ally1 = new ShadowEraCard(42, 0);
		ShadowEraCard ally2 = new ShadowEraCard(42, 0);
		ShadowEraCard ally3 = new ShadowEraCard(42, 0);

		GameModel.AddAlly(ally1);
		GameModel.AddAlly(ally2);

		ShadowEraCard fireBall = new ShadowEraCard(93, 0);

		GameModel.Cast(fireBall);
		fireBall.OnCast();

		GameModel.Update(20.0f);

		// After the first cast, both allies are still on the field and burning, and the graveyard
		// holds one card.
		SharpUnit.Assert.AreEqual(2, GameModel.AlliesCount());
		SharpUnit.Assert.AreEqual(1, GameModel.GraveyardCount());

		SharpUnit.Assert.True(ally1.isOnFire);
		SharpUnit.Assert.True(ally2.isOnFire);

		GameModel.AddAlly(ally3);

		GameModel.AddHand(fireBall);
		fireBall.OnCast();

		GameModel.Update(20.0f);

		// The second cast leaves one ally and three graveyard cards, with the newly added ally
		// burning.
		SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount());
		SharpUnit.Assert.AreEqual(3, GameModel.GraveyardCount());
		SharpUnit.Assert.True(ally3.isOnFire);
	}
}
