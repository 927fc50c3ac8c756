/*
 * Defines a magic-attack Templar ally that, when cast, may take one attachment from a friendly
 * ally onto itself. It tries to gain haste whenever a card is attached to it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZealousMysticCard : SpecificCard {
	public ZealousMysticCard() {
	}
	
	public override void Init() {
		parent.cardName = "Zealous Mystic";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
		parent.attackType = AttackTypeEnum.Magic;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	/// <summary>
	/// Offers every card attached to the owner's allies that accepts the Mystic as targeter. An
	/// empty list lets the cast proceed with no move.
	/// </summary>
	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> cards = new List<ShadowEraCard>();
		
		for (int j = 0; j < GameModel.AlliesCount(); j++) {
			ShadowEraCard ally = GameModel.GetAlly(j);
			
			for (int i = 0; i < ally.attachedCards.Count; i++) {
				if (ally.attachedCards[i].CanBeTargetedBy(parent)) {
					cards.Add(ally.attachedCards[i]);
				}
			}
		}
		
		return cards;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override bool CanCast() {
		return true;
	}
	
	public override void OnCast() {
		GameModel.AddAlly(parent);
		
		if (targets.Count > 0) {
			// The Mystic is already an ally at this point. The attachment is removed from its
			// current holder before AttachCard, so it is not left on two cards.
			targets[0].attachedTo.RemoveAttachedCard(targets[0]);
			parent.AttachCard(targets[0]);
		}
	}
	
	public override void OnCardAttached(ShadowEraCard attachedCard) {
		parent.BenefitFromHaste();
	}
}
