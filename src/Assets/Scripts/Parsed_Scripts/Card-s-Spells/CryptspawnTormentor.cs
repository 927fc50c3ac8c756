/*
 * Undead ally that can return to its original owner's hand when it is destroyed by lethal damage
 * that was not combat damage. The return needs at least two Undead cards in that owner's graveyard
 * and fewer than 7 cards in their hand. OnDamage records whether the first lethal hit was combat
 * damage, OnDestroyed runs the checks and adds the card to the hand, and OnEnterGraveyard pulls it
 * back out if it still lands in the graveyard. The flags are reset once a return is set up, so a
 * later death is judged afresh.
 */
using UnityEngine;

public class CryptspawnTormentor : SpecificCard {

	/// <summary>
	/// Set by OnDestroyed when it decides on a return, and read by OnEnterGraveyard.
	/// </summary>
	bool returnToHand;
	bool lethalDamageHasBeenDealt;
	bool lethalDamageWasNotAbility;

	public CryptspawnTormentor ()
	{}

	public override void Init ()
	{
		parent.cardName = "Cryptspawn Tormentor";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Undead;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Ice;

		returnToHand = false;
	}

	public override void OnDamage (ShadowEraCard damagedCard, DamageInfo di)
	{
		if (damagedCard != parent)
			return;

		if (!GameModel.CheckCanUsePassiveAbilities(parent))
			return;

		if (di.damage < parent.curHealth)
			return;

		// Only the first lethal hit decides. If an ability hit already reached lethal damage, a
		// later combat hit no longer sets the flag, and the card can still return.
		if (di != null && di.isCombatDamage && !lethalDamageHasBeenDealt)
		{
			lethalDamageWasNotAbility = true;
		}

		lethalDamageHasBeenDealt = true;

	}

	public override void OnDestroyed (ShadowEraCard card)
	{
		if (card != parent)
			return;
		
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
			return;

		if (lethalDamageWasNotAbility)
			return;

		int c = 0;

		for (int i=0; i<GameModel.GraveyardCount(parent.ownerSide); i++)
		{
			ShadowEraCard cc = GameModel.GetGraveyard(parent.ownerSide, i);

			if (cc.cardSubType == CardSubTypeEnum.Undead)
			{
				c++;
			}
		}

		// Example: two Undead cards in the graveyard give c = 2 and the return goes ahead. One
		// Undead card gives c = 1 and the card stays destroyed.
		if (c < 2)
			return;

		int s = parent.originalOwner;

		if (GameModel.HandCount(s) < 7)
		{
			returnToHand = true;
			lethalDamageHasBeenDealt = false;
			lethalDamageWasNotAbility = false;

			// ownerSide is switched to originalOwner only around AddHand and then restored, so the
			// add is done under the original owner's side.
			int o = parent.ownerSide;
			parent.ownerSide = s;
			GameModel.AddHand(parent);
			parent.ownerSide = o;
		}
	}

	public override void OnEnterGraveyard (ShadowEraCard check)
	{
		if (check != parent)
			return;

		if (!returnToHand)
			return;
		
		// If the card reaches the graveyard despite the earlier AddHand, it is moved back to the
		// hand and reset, as long as the hand still has room.
		if (GameModel.GraveyardContains(check))
		{
			parent.ownerSide = parent.originalOwner;
			
			if (GameModel.HandCount(parent.ownerSide) < 7)
			{
				GameModel.AddHand(parent);
				GameModel.RemoveGraveyard(parent);
				parent.ResetCard();
			}
			else
			{
				// With a full hand the return is dropped and the card stays in the graveyard.
				returnToHand = false;
			}
		}
	}
}
