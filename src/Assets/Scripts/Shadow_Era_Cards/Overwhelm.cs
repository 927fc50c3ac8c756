/*
 * Ability that counts the caster's allies and deals that much damage to the enemy hero and to each
 * enemy ally. It then draws the owner a card and goes to the graveyard.
 */
using UnityEngine;

public class Overwhelm : SpecificCard {
	public Overwhelm(){}
	public override void Init(){
		parent.cardName = "Overwhelm";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}
	public override void OnCast(){
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		MoveToCastPosition();
		// The count is taken once, before any damage: with 3 allies each target takes 3, and with
		// none every hit is 0.
		int num = GameModel.AlliesCount();
		GameModel.GetEnemyHero().Damage(num,0.5f,GameModel.GetHero(),false,false,AttackTypeEnum.None);
		for(int i=0;i<GameModel.EnemyAlliesCount();i++){
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			card.Damage(num,0.5f,GameModel.GetHero(),false,false,AttackTypeEnum.None);
		}
		GameModel.Draw(parent.ownerSide);
		MoveCastCardToGraveyard();
	}
	public override bool CanCast(){
		return true;
	}
}
