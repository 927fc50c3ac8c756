/*
 * Artifact item with four durability that any side may use. Its ability is allowed only while the
 * current player's hand is below the maximum. It mills the top deck card to the graveyard, or
 * deals 1 damage to the hero when the deck is empty. It then draws for the current side and spends
 * one durability.
 */
using UnityEngine;

public class CrystalShards : SpecificCard {
	public CrystalShards(){}
	public override void Init(){
		parent.cardName = "Crystal Shards";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
		parent.durability = 4;
		parent.usesDurability = true;
		parent.usableByAnyone = true;
	}
	public override bool CanCast(){
		return CanCastOnlyOneItem();
	}
	public override void OnCast(){
		GameModel.AddItem(parent);
	}
	public override int AbilityCost(){
		return 1;
	}
	public override bool CanUseAbility(){
		return GameModel.HandCount()<GameModel.MaxHandSize();
	}
	public override void OnUseAbility(){
		if(GameModel.DeckCount()>0){
			// The last index is the top of the deck; OnDiscardFromDeck is raised after the move,
			// so listeners see the new top card.
			ShadowEraCard card = GameModel.GetDeck(GameModel.DeckCount()-1);
			GameModel.RemoveDeck(card);
			GameModel.AddGraveyard(card);
			GameModel.OnDiscardFromDeck(GameModel.CurSide());
		}else{
			ShadowEraCard hero = GameModel.GetHero();
			if(hero!=null){
				hero.Damage(1,0,null,false,true,AttackTypeEnum.EmptyDeck);
			}
		}
		// The draw happens in both branches, after either the mill or the empty-deck damage.
		GameModel.Draw(GameModel.CurSide());
		parent.DecreaseDurability();
	}
}
