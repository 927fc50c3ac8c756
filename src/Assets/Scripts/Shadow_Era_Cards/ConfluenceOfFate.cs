/*
 * Neutral attachment that goes onto the current hero with no target selection. At each turn end it
 * deals 1 damage to its hero. It then draws one card for the owner if any attachment was summoned
 * this turn, and a second if more than one was.
 */
using UnityEngine;

public class ConfluenceOfFate : SpecificCard {
	public ConfluenceOfFate(){}
	public override void Init(){
		parent.cardName = "Confluence of Fate";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	public override int NumberOfTargets(){
		return 0;
	}
	public override bool CanCast(){
		//no more than 1 copy of this card can be attached to the hero at the same time
		ShadowEraCard hero = GameModel.GetHero();
		// A copy is matched by card number plus card set, so a card sharing only one of them does
		// not block casting.
		for(int i=0;i<hero.attachedCards.Count;i++){
			if(hero.attachedCards[i].cardNumber==parent.cardNumber&&hero.attachedCards[i].cardSet==parent.cardSet)return false;
		}
		return true;
	}
	public override void OnCast(){
		ShadowEraCard hero = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff",hero,3);
	}
	public override void OnTurnEnd(){
		GameModel.GetHero(parent).Damage(1,0,parent,false,true,AttackTypeEnum.EmptyDeck);
		// The two separate checks cap the draws at two: with 1 attachment summoned one card is
		// drawn, and with 3 still only two are.
		if(GameModel.gameData.numAttachmentsSummonedThisTurn>0){
			GameModel.Draw(parent.ownerSide);
		}
		if(GameModel.gameData.numAttachmentsSummonedThisTurn>1){
			GameModel.Draw(parent.ownerSide);
		}
	}
}
