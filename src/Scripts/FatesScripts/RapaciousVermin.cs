/*
 * Defines a Claw-attack ally that, when cast, can destroy one enemy Item with 99 damage and then
 * gain +1/+1. NumberOfTargets asks for a target only when the count of enemy-owned attachments
 * plus enemy items reaches 3 and GetTargets is not empty. OnCast uses the chosen target and then
 * clears targets. At every turn end the card deals 1 damage to a hero.
 */
using System.Collections.Generic;

public class RapaciousVermin : SpecificCard {
	public RapaciousVermin() {}

	public override void Init() {
		parent.cardName = "Rapacious Vermin";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 5;
	}

	public override int NumberOfTargets() {
		// Example: 2 enemy-owned attachments plus 1 enemy item make 3, so one target is requested
		// if a targetable enemy Item exists.
		if(CountAllEnemyAttachments() + GameModel.EnemyItemsCount() >= 3 && GetTargets().Count > 0) return 1;
		return 0;
	}

	/// <summary>
	/// Counts attachments not owned by the parent's side across both heroes and every ally and item
	/// on both sides. Enemy cards attached to friendly cards therefore count too.
	/// </summary>
	private int CountAllEnemyAttachments() {
		int toReturn = 0;
		ShadowEraCard card = GameModel.GetHero();
		if(card != null) {
			for(int i = 0; i < card.attachedCards.Count; i++) {
				if(card.attachedCards[i].ownerSide != parent.ownerSide) toReturn++;
			}
		}
		for(int i = 0; i < GameModel.AlliesCount(); i++) {
			card = GameModel.GetAlly(i);
			for(int j = 0; j < card.attachedCards.Count; j++) {
				if(card.attachedCards[j].ownerSide != parent.ownerSide) toReturn++;
			}
		}
		for(int i = 0; i < GameModel.ItemsCount(); i++) {
			card = GameModel.GetItem(i);
			for(int j = 0; j < card.attachedCards.Count; j++) {
				if(card.attachedCards[j].ownerSide != parent.ownerSide) toReturn++;
			}
		}

		card = GameModel.GetEnemyHero();
		if(card != null) {
			for(int i = 0; i < card.attachedCards.Count; i++) {
				if(card.attachedCards[i].ownerSide != parent.ownerSide) toReturn++;
			}
		}
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			card = GameModel.GetEnemyAlly(i);
			for(int j = 0; j < card.attachedCards.Count; j++) {
				if(card.attachedCards[j].ownerSide != parent.ownerSide) toReturn++;
			}
		}
		for(int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			card = GameModel.GetEnemyItem(i);
			for(int j = 0; j < card.attachedCards.Count; j++) {
				if(card.attachedCards[j].ownerSide != parent.ownerSide) toReturn++;
			}
		}

		return toReturn;
	}

	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> toReturn = new List<ShadowEraCard>();
		for(int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			ShadowEraCard item = GameModel.GetEnemyItem(i);
			// Only cards of type Item that the parent can target are kept.
			if(item.CanBeTargetedBy(parent) && item.cardType == CardTypeEnum.Item) toReturn.Add(item);
		}
		return toReturn;
	}

	public override void OnCast() {
		GameModel.AddAlly(parent);
		if(targets.Count > 0) {
			targets[0].Damage(99);
			parent.GainBaseAttack(1);
			parent.GainHealth(1);
		}
		// Clearing leaves targets empty for the next time it is filled.
		targets.Clear();
	}

	public override void OnTurnEnd() {
		// Deals 1 damage, tagged EmptyDeck and with the parent as source, to GetHero(parent) at
		// every turn end.
		GameModel.GetHero(parent).Damage(1, 0, parent, false, true, AttackTypeEnum.EmptyDeck);
	}
}
