/*
 * Casting deals 5 damage to the enemy hero only when the enemy deck is empty. It then draws a card
 * for the owner and moves this card from hand into the owner's deck.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class AllHopeIsLost : SpecificCard {
	public AllHopeIsLost(){}
	public override void Init(){
		parent.cardName = "All Hope is Lost";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 1;
	}
	public override void OnCast(){
		if(GameModel.EnemyDeckCount()==0){
			GameModel.GetEnemyHero().Damage(5,0.1f,null,false,true,AttackTypeEnum.EmptyDeck);
		}
		GameModel.Draw(parent.ownerSide);
		GameModel.RemoveHand(parent);
		// The whole deck is lifted out so that AddDeck is called for this card first and then for
		// the saved cards in their former index order.
		List<ShadowEraCard> removed = new List<ShadowEraCard>();
		while(GameModel.DeckCount()>0){
			ShadowEraCard card = GameModel.GetDeck(0);
			removed.Add(card);
			GameModel.RemoveDeck(card);
		}
		GameModel.AddDeck(parent);
		for(int i=0;i<removed.Count;i++){
			GameModel.AddDeck(removed[i]);
		}
	}
}
