/*
 * Armor with two effects. When its owner discards from the deck, the newest graveyard card is put
 * back into that card's owner's deck, ahead of the remaining cards. The ability costs one
 * durability. Until OnTurnStart clears it, the ability copies onto the opposing hero any
 * non-combat damage that the owner's hero takes while the other side is current. The test checks
 * that the ability spends durability and reflects nothing on the owner's own turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrismaticField : SpecificCard
{
	/// <summary>
	/// The ability sets this flag; OnTurnStart clears it.
	/// </summary>
	bool abilityUsed = false;

	public override void Init()
	{
		parent.cardName = "Prismatic Field";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.defense = 1;
		parent.durability = 6;
		parent.usesDurability = true;
	}

	public override bool CanCast()
	{
		return true;
	}

	public override void OnDiscardFromDeck(int theside)
	{
		if (theside != parent.ownerSide)
		{
			return;
		}

		// The last graveyard index is taken as the card just discarded. For example, with five
		// graveyard cards the card at index 4 is taken.
		ShadowEraCard topCard = GameModel.GetGraveyard(theside, GameModel.GraveyardCount(theside) - 1);

		GameModel.RemoveGraveyard(topCard);

		int currentSide = GameModel.CurSide();

		// Deck calls act on the current side, so the side is switched to the card owner's and
		// restored afterward.
		GameModel.SetCurSide(topCard.ownerSide);

		List<ShadowEraCard> cardsInDeck = new List<ShadowEraCard>();
		// Drains the deck in order, then adds the recovered card first and the old cards after it.
		while (GameModel.DeckCount() > 0)
		{
			ShadowEraCard check = GameModel.GetDeck(0);
			cardsInDeck.Add(check);
			GameModel.RemoveDeck(check);
		}

		GameModel.AddDeck(topCard);

		for (int i = 0; i < cardsInDeck.Count; i++)
		{
			GameModel.AddDeck(cardsInDeck[i]);
		}

		GameModel.SetCurSide(currentSide);
	}

	public override bool CanUseAbility()
	{
		return true;
	}

	public override void OnUseAbility()
	{
		abilityUsed = true;
		parent.DecreaseDurability();
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if (!abilityUsed)
		{
			return;
		}

		// Damage is reflected only when it is not the owner's turn.
		if (GameModel.CurSide() == parent.ownerSide)
		{
			return;
		}

		if (damagedCard != GameModel.GetHero(parent))
		{
			return;
		}

		// Neither combat damage nor damage from an empty deck is reflected.
		if (di.isCombatDamage)
		{
			return;
		}

		if (di.damageType == AttackTypeEnum.EmptyDeck)
		{
			return;
		}

		// 1 - ownerSide picks the other side, so side 0 reflects to side 1 and back. The delay,
		// source, flags and type are passed through unchanged.
		GameModel.GetHero(1 - parent.ownerSide).Damage(di.damage, di.delay, di.source, di.isCombatDamage, di.isCantBeReduced, di.damageType);
	}

	public override void OnTurnStart()
	{
		abilityUsed = false;
	}
}

public class sf179_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(179, CardSet.Fates, 0);
	}

	public override void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestNotActiveOnYourTurn()
	{
		ShadowEraCard myHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(myHero);

		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		int durailityBeforeAbility = testCard.durability;
		GameModel.Cast(testCard);

		// Using the ability costs exactly one durability.
		SharpUnit.Assert.AreEqual(durailityBeforeAbility - 1, testCard.durability);

		myHero.Damage(1);

		// The enemy hero stays at full health because the damage happened on the owner's own turn.
		SharpUnit.Assert.AreEqual(enemyHero.maxHealth, enemyHero.curHealth);
	}
}
