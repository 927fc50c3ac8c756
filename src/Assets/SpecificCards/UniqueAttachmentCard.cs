/*
 * Defines a Priest attachment that sits on the current hero and makes its owner's other
 * attachments cost one less. When one of its owner's attachments is removed from one of its
 * owner's allies and the removal kills it, it moves that attachment from the graveyard back into
 * the deck and reshuffles. The return happens only while this card is in the graveyard or
 * orphaned.
 */
using UnityEngine;

public class UniqueAttachmentCard : SpecificCard {
	public UniqueAttachmentCard() {
	}
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	
	public override bool CanCast() {
		ShadowEraCard hero = GameModel.GetHero();
		for(int i = 0;i < hero.attachedCards.Count;i++) {
			// The cast is refused while the current hero already carries card 67 of the Prophecies
			// set.
			if(hero.attachedCards[i].IsCardNumber(67, CardSet.Prophecies))
				return false;
		}
		return true;
	}
	
	public override void OnCast() {
		GameModel.GetHero().AttachCard(parent);
	}
	
	public override int GetSummoningCostIncrease(ShadowEraCard card) {
		if(card.cardSubType != CardSubTypeEnum.Attachment) return 0;
		if(card.ownerSide != parent.ownerSide) return 0;
		if(card == parent) return 0;
		// A negative increase acts as a discount, so a 2-cost attachment of the same side costs 1.
		// The card itself and the opponent's attachments keep full price.
		return -1;
	}
	
	public override void OnCardDetached(ShadowEraCard attachedTo, ShadowEraCard removed, bool dontKill) {
		if(removed.cardSubType != CardSubTypeEnum.Attachment) return;
		if(removed.ownerSide != parent.ownerSide) return;
		if(attachedTo.cardType != CardTypeEnum.Ally) return;
		if(attachedTo.ownerSide != parent.ownerSide) return;
		// The code goes on only when this card is in the graveyard or orphaned. While it is in
		// play, detachments are ignored.
		if(!GameModel.GraveyardContains(parent) && !GameModel.IsCardOrphaned(parent)) return;
		if(dontKill) return;
		
		GameModel.RemoveGraveyard(removed);
		GameModel.AddDeck(removed);
		
		// The second ShuffleDeck argument sums both deck counts and both heroes' health. For
		// example, decks of 3 and 0 with heroes at 10 and 20 give 33.
		int heroHealths = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
		GameModel.ShuffleDeck(parent.ownerSide, heroHealths);
	}
}
