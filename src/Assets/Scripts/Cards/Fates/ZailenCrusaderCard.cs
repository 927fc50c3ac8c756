/*
 * Defines a Templar ally that lowers the summoning cost of its owner's attachment cards by two,
 * once per turn. GetSummoningCostIncrease returns -2 only while reducedAlready is false.
 * OnCardCast sets that flag when a qualifying own attachment is cast, and it is cleared at both
 * turn start and turn end.
 */
using UnityEngine;

public class ZailenCrusaderCard : SpecificCard {
	/// <summary>
	/// True once a qualifying attachment was cast this turn, which switches the reduction off until
	/// the next turn boundary.
	/// </summary>
	private bool reducedAlready = false;
	
	public ZailenCrusaderCard() {
	}
	
	public override void Init() {
		parent.cardName = "Zailen Crusader";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
	
	/// <summary>
	/// An own attachment uses up the reduction if it has targets, none of them a hero, and is not
	/// attached to either hero.
	/// </summary>
	public override void OnCardCast(ShadowEraCard card) {
		if (card.ownerSide != parent.ownerSide) {
			return;
		}
		
		if (card.cardSubType != CardSubTypeEnum.Attachment) {
			return;
		}
		
		if (card.attachedTo == GameModel.GetHero()) {
			return;
		}
		
		if (card.attachedTo == GameModel.GetEnemyHero()) {
			return;
		}
		
		if (card.NumberOfTargets() == 0) {
			return;
		}
		
		if (card.GetTargets().Contains(GameModel.GetHero())) {
			return;
		}
		
		if (card.GetTargets().Contains(GameModel.GetEnemyHero())) {
			return;
		}
		
		reducedAlready = true;
	}
	
	/// <summary>
	/// Matches by card number and set, so any copy of the same card already attached counts.
	/// </summary>
	private bool hasAttachmentAlready(ShadowEraCard attachee, ShadowEraCard attachment) {
		for (int i = 0; i < attachee.attachedCards.Count; i++) {
			if (attachee.attachedCards[i].cardNumber == attachment.cardNumber &&
				attachee.attachedCards[i].cardSet == attachment.cardSet) {
				return true;
			}
		}
		
		return false;
	}
	
	public override int GetSummoningCostIncrease(ShadowEraCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (reducedAlready) {
			return 0;
		}
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		if (card.cardSubType != CardSubTypeEnum.Attachment) {
			return 0;
		}
		
		// check if we already have an attachment of that type
		if (hasAttachmentAlready(GameModel.GetHero(), card)) {
			return 0;
		}
		if (hasAttachmentAlready(GameModel.GetEnemyHero(), card)) {
			return 0;
		}
		
		if (card.GetTargets().Contains(GameModel.GetHero()) ||
			card.GetTargets().Contains(GameModel.GetEnemyHero()) ||
			card.NumberOfTargets() == 0) {
			return 0;
		}
		
		return -2;
	}
	
	public override void OnTurnEnd() {
		reducedAlready = false;
	}
	
	public override void OnTurnStart() {
		reducedAlready = false;
	}
}
