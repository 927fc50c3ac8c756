/*
 * Weapon that, when its hero deals attack damage on a turn where shadow energy was already used,
 * makes the opponent lose two cards from their deck. Each pass moves the card at the last deck
 * index to the graveyard, or deals 1 EmptyDeck damage to the opposing hero when that deck is
 * empty.
 */
using UnityEngine;

public class DarkforgedKnifeCard : SpecificCard {
	public DarkforgedKnifeCard() {}
	public override void Init() {
		parent.cardName = "Darkforged Knife";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)(UsableBy.Hunter | UsableBy.Mage | UsableBy.Rogue);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
	}
	
    public override bool CanCast() {
        return true;
    }

    public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
		if (GameModel.GetHero(parent) != attacker) {
			return;
		}
		
		if (!GameModel.gameData.shadowEnergyWasUsedThisTurn) {
			return;
		}
		
		// Two passes: with one card left, the first pass discards it and the second deals 1
		// damage.
		for(int i=0;i<2;i++) {
			ShadowEraCard discard = null;
			if (GameModel.DeckCount(1-parent.ownerSide)>0) {
				discard = GameModel.GetDeck(1-parent.ownerSide,GameModel.DeckCount(1-parent.ownerSide)-1);
				GameModel.RemoveDeck(discard);
				GameModel.AddGraveyard(discard);
			} else {
				GameModel.GetHero(1-parent.ownerSide).Damage(1,0f,null,false,true,AttackTypeEnum.EmptyDeck);
			}
			
			// The discard event fires only when a card actually moved, not for the empty-deck
			// damage.
			if (discard!=null) {
				GameModel.OnDiscardFromDeck(1-parent.ownerSide);
			}
			
            GameModel.RefreshStatus();
		}
	}   
}
