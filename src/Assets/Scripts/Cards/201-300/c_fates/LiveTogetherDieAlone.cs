/*
 * Human attachment placed on the player's hero with no targets. At each turn start, if the player
 * has at least one ally and the hero is below maximum health, the hero heals 1.
 */
using UnityEngine;

using SharpUnit; 

public class LiveTogetherDieAlone : SpecificCard {

    public int turnCount;

	public override void Init(){
		parent.cardName = "Live Together, Die Alone";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}
	
	public override int NumberOfTargets(){
		return 0;		
	}

	public override bool CanCast(){
		ShadowEraCard hero = GameModel.GetHero ();
		for (int i = 0; i < hero.attachedCards.Count; i++) {
			// Casting is refused when a card with the same number from the Fates set is already
			// attached to the hero, so only one copy can sit there.
			if (hero.attachedCards[i].cardNumber == parent.cardNumber && 
			    hero.attachedCards[i].cardSet == CardSet.Fates) {
				return false;
			}
		}
		return true;
	}
	
	public override void OnCast(){
		ShadowEraCard hero = GameModel.GetHero ();
		hero.AttachCard (parent);
	}

	public override void OnTurnStart(){
		if(GameModel.AlliesCount() > 0){
			if(GameModel.GetHero().curHealth<GameModel.GetHero().maxHealth){
				// Damage of -1 works as a heal of 1, credited to the hero itself.
				GameModel.GetHero().Damage(-1,0f,GameModel.GetHero());
			}
		}
	}
	
}
