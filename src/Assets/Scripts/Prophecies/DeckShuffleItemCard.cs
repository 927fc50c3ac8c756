/*
 * Defines a shadow-energy item that, while in play, lets its owner see the enemy's top deck card.
 * It also has an ability with cost 1 that shuffles the enemy deck.
 */
using UnityEngine;

public class DeckShuffleItemCard : SpecificCard {
	public DeckShuffleItemCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
		parent.usesShadowEnergy = true;
	}

	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}

	public override void OnCast() {
		GameModel.AddItem(parent);
		
		if (Gameplay.Instance != null) {
			Gameplay.Instance.UpdateHand(1, 0.0f, false);
		}
	}

	public override bool CanViewEnemyTopCard() {
		return true;
	}

	// Shuffle the decks

	public override int AbilityCost() {
		return 1;
	}

	public override void OnUseAbility() {
		// The sum of both deck sizes and both heroes' current health is passed to ShuffleDeck. For
		// example, decks of 20 and 18 with heroes at 25 and 30 give 93.
		int extraCards = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;

		// Shuffle enemy deck.
		GameModel.SetCurSide(1 - parent.ownerSide);		// Need to be on side we're changing.
		GameModel.ShuffleDeck(extraCards);
		// Switches back to the owner's side so that later model calls act for the player again.
		GameModel.SetCurSide(parent.ownerSide);
	}
}
