/*
 * Ability that wears down every non-support item on both sides. Items in the durability branches
 * lose one point, and the rest are dealt 99 damage. After the sweep GameModel.Update is called and
 * the card goes to the graveyard.
 */
using UnityEngine;

public class WidespreadDecay : SpecificCard {
	public WidespreadDecay(){}
	public override void Init(){
		parent.cardName = "Widespread Decay";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}
	public override int NumberOfTargets(){
		return 0;
	}
	public override bool CanCast(){
		return true;
	}
	void DecreaseOrDestroy(ShadowEraCard card){
		// Armor and weapons always lose durability; artifacts lose it only when they use
		// durability, and card 139 of the Fates set also loses it.
		if(card.cardSubType==CardSubTypeEnum.Armor||card.cardSubType==CardSubTypeEnum.Weapon){
			card.DecreaseDurability();
		}else if(card.cardSubType==CardSubTypeEnum.Artifact&&card.usesDurability){
			card.DecreaseDurability();
		}else if(card.cardNumber==139&&card.cardSet==CardSet.Fates){
			card.DecreaseDurability();
		}else{
			card.Damage(99,1,GameModel.GetHero());
		}
		// This runs after whichever branch was taken, so an item whose durability is still above
		// 500 is also dealt 99 damage.
		if(card.durability>500){
			card.Damage(99,1,GameModel.GetHero());
		}
	}
	public override void OnCast () {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		for(int i=0;i<GameModel.ItemsCount();i++){
			ShadowEraCard card = GameModel.GetItem(i);
			// Support items are left untouched.
			if(card.cardSubType==CardSubTypeEnum.Support)continue;
			DecreaseOrDestroy(card);
		}
		for(int i=0;i<GameModel.EnemyItemsCount();i++){
			ShadowEraCard card = GameModel.GetEnemyItem(i);
			if(card.cardSubType==CardSubTypeEnum.Support)continue;
			DecreaseOrDestroy(card);
		}
		GameModel.Update(5);
		MoveCastCardToGraveyard();
	}
}
