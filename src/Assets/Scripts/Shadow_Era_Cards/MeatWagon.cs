/*
 * Shadow artifact item that lets its owner see the top of a deck. While the top card of the
 * owner's deck is an ally, it gives each ally on the owner's side +1 attack and +1 health. Deck
 * changes on the owner's side, including discards from the deck, trigger a recompute of those
 * allies' stats.
 */
using UnityEngine;

public class MeatWagon : SpecificCard {
	public MeatWagon(){}
	public override void Init(){
		parent.cardName = "Meat Wagon";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}
	public override bool CanCast(){
		return CanCastOnlyOneItem();
	}
	public override bool CanViewTopCard(){
		// Owners on side 0 answer true here, while owners on side 1 answer true for the enemy top
		// card instead.
		if(parent.ownerSide==1)return false;
		return true;
	}
	public override bool CanViewEnemyTopCard(){
		if(parent.ownerSide==0)return false;
		return true;
	}
	public override void OnTopOfDeckChanged(int side){
		if(side==parent.ownerSide){
			// Each own ally is recomputed because BuffActive depends on the new top card, which
			// may have switched between ally and non-ally.
			for(int i=0;i<GameModel.AlliesCount(side);i++){
				ShadowEraCard card = GameModel.GetAlly(side,i);
				card.UpdateAttack();
				card.UpdateHealth();
			}
		}
	}
	public override void OnDiscardFromDeck(int side){
		OnTopOfDeckChanged(side);
	}
	bool BuffActive(){
		if(GameModel.DeckCount(parent.ownerSide)==0)return false;
		// The top card is the last index; an empty deck turns the buff off before any indexing.
		ShadowEraCard topCard = GameModel.GetDeck(parent.ownerSide,GameModel.DeckCount(parent.ownerSide)-1);
		return topCard.cardType==CardTypeEnum.Ally;
	}
	public override int GetAttackValueChange(ShadowEraCard card){
		if(!BuffActive())return 0;
		if(card.ownerSide!=parent.ownerSide)return 0;
		if(card.cardType!=CardTypeEnum.Ally)return 0;
		return 1;
	}
	public override int GetHealthValueChange(ShadowEraCard card){
		// Health uses the same checks, so the bonus is 1 or 0 for both stats together.
		return GetAttackValueChange(card);
	}
}
