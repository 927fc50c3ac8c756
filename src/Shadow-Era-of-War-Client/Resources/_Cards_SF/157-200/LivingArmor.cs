/*
 * Armor whose ability discards a chosen card from the player's hand and then turns the armor
 * itself into a readied Electric ally. The discard runs the discard-from-hand triggers with the
 * shadow-energy flag cleared. The card's type, attack and health are then rewritten from its
 * defense and durability. Its face texture is swapped when it has a game object, and it is placed
 * on the field without summoning. Both tests cast the armor, cast it again with a hand card as
 * target, and check that the hand and item zone are empty and that one ally is in play.
 */
using System.Collections.Generic;
using UnityEngine;

public class LivingArmor : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Living Armor";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Fate | UsableBy.Homunculus;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.defense = 4;
		parent.durability = 4;
	}

	public override bool CanCast()
	{
		return true;
	}

	/// <summary>
	/// Every card in the current side's hand is a valid target, so the ability needs at least one
	/// card in hand.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard>();

		for (int i = 0; i < GameModel.HandCount(); i++)
		{
			ShadowEraCard checkCard = GameModel.GetHand(i);
			targets.Add(checkCard);
		}

		return targets;
	}

	public override bool CanUseAbility()
	{
		// The type check stops the card from using the ability again once it has become an ally.
		return (GetAbilityTargets().Count > 0) && (parent.cardType == CardTypeEnum.Item);
	}

	public override void OnUseAbility()
	{
		// targets[0] is the card chosen during targeting; StartTargeting clears the list
		// beforehand.
		GameModel.RemoveHand(targets[0]);
		GameModel.AddGraveyard(targets[0]);

		// The flag is saved, cleared while the discard triggers run, and then restored, so those
		// triggers see the discard as not paid with shadow energy.
		bool usedShadowEnergy = GameModel.gameData.usedShadowEnergy;

		GameModel.gameData.usedShadowEnergy = false;

		GameModel.OnDiscardFromHand(parent.ownerSide);

		GameModel.gameData.usedShadowEnergy = usedShadowEnergy;

		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.attackType = AttackTypeEnum.Electric;

		parent.originalAttackType = AttackTypeEnum.Electric;

		// The card leaves the item zone and drops its attachments before it becomes an ally.
		GameModel.RemoveItem(parent);
		parent.RemoveAttachCards();

		// Stats come from the armor values. With Init's defense 4 and durability 4, the ally has 4
		// attack and 4 health.
		parent.baseAttack = parent.defense;
		parent.attack = parent.defense;

		parent.maxHealth = parent.durability;
		parent.baseHealth = parent.durability;
		parent.curHealth = parent.durability;

		parent.UpdateHealth();

		if (parent.gameObject != null)
		{
			Texture cardTexture = (Texture)GameManager.cardAssetBundleSF.Load("sf178");
			Transform cardFront = parent.gameObject.transform.Find("Card Front");
			cardFront.renderer.material.mainTexture = cardTexture;

			//disable foil
			Transform foilChild = parent.gameObject.transform.Find("Foil");
			if (foilChild)
			{
				foilChild.gameObject.SetActive(false);
			}
			parent.cardFlag = CardFlag.Normal;
		}

		// The card is marked as already summoned, added without summoning, then has its attack
		// recomputed and is readied so it can act at once.
		parent.summonedAlready = true;
		GameModel.AddAllyWithoutSummoning(parent);

		parent.UpdateAttack();
		parent.MakeReadied();

		// Clearing the list keeps a stale target from being reused.
		targets.Clear();
	}

	public override int AbilityCost()
	{
		return 0;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override void StartTargeting()
	{
		// Drops leftover targets before a hand card is picked.
		targets.Clear();
		MoveCameraToPlayer();
	}
}

public class sf178_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(178, CardSet.Fates, 0);
	}

	public override void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		ShadowEraCard ally = new ShadowEraCard(21, 0);
		GameModel.AddHand(ally);

		// The second Cast, with the armor already in play, is followed by choosing the hand card
		// as target.
		GameModel.Cast(testCard);
		GameModel.SetTarget(ally, false);

		SharpUnit.Assert.AreEqual(0, GameModel.HandCount());
		SharpUnit.Assert.AreEqual(0, GameModel.ItemsCount());
		SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount());

		SharpUnit.Assert.True(testCard.cardType == CardTypeEnum.Ally);
		SharpUnit.Assert.True(testCard.attackType == AttackTypeEnum.Electric);
	}

	[SharpUnit.Test]
	public void TestAbilityWithBrimstoneAndDisciple()
	{
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));

		ShadowEraCard ally = new ShadowEraCard(21, CardSet.Prophecies, 1);
		GameModel.AddAlly(ally);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);


		ShadowEraCard target = new ShadowEraCard(54, CardSet.Fates, 0);
		GameModel.AddHand(target);

		GameModel.Cast(testCard);
		GameModel.SetTarget(target, false);

		SharpUnit.Assert.AreEqual(0, GameModel.HandCount());
		SharpUnit.Assert.AreEqual(0, GameModel.ItemsCount());
		SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount());
		// Expects the enemy ally at 3 health and the owner's hero at 30 after the discard and
		// transformation.
		SharpUnit.Assert.AreEqual(3, ally.curHealth);
		SharpUnit.Assert.AreEqual(30, GameModel.GetHero(ally).curHealth);
	}
}
