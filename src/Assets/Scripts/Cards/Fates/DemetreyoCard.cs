/*
 * Defines a Twilight Tribe ally that tries to gain haste when a Twilight Tribe card is summoned or
 * when an ally leaves its own side. It keeps that haste only while at least two Twilight Tribe
 * allies are counted. At turn end it damages itself when justSummoned is set and summonedAlready
 * is not.
 */
using UnityEngine;

public class DemetreyoCard : SpecificCard {
	public DemetreyoCard() {
	}
	
	public override void Init() {
		parent.cardName = "Demetreyo";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 3;
		parent.attack = 4;
		parent.maxHealth = 2;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}
	
	/// <summary>
	/// Acts only if BenefitFromHaste reports a gain. It then counts Twilight Tribe cards among
	/// GameModel's allies and exhausts the card again if there are fewer than two. For example, a
	/// count of 1 leaves it exhausted.
	/// </summary>
	private void PossiblyBenefitFromHaste() {
		bool benefited = parent.BenefitFromHaste();
		
		if (!benefited) {
			return;
		}
		
		int numTwilightAllies = 0;

		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard ally = GameModel.GetAlly(i);
			
			if (ally.cardSubType == CardSubTypeEnum.TwilightTribe) {
				numTwilightAllies++;
			}
		}
		
		if (numTwilightAllies < 2) {
			parent.SetExhausted(true);
		}
	}
	
	public override void OnSummoned(ShadowEraCard card) {
		if (card.cardSubType != CardSubTypeEnum.TwilightTribe) {
			return;
		}
		
		// Any attached Fates card numbered 89 stops the haste attempt entirely.
		for (int i = 0; i < parent.attachedCards.Count; i++) {
			if (parent.attachedCards[i].cardNumber == 89 && parent.attachedCards[i].cardSet == CardSet.Fates) {
				return;
			}
		}
		
		PossiblyBenefitFromHaste();
	}
	
	public override void OnAllyLeftTheBoard(int side) {
		if (side != parent.ownerSide) {
			return;
		}
		
		PossiblyBenefitFromHaste();
	}
	
	public override void OnTurnEnd() {
		if (parent.justSummoned && !parent.summonedAlready) {
			parent.Damage();
		}
	}
}
