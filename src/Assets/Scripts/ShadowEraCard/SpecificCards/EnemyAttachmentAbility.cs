/*
 * Attachment ability costing 3 that is cast on one enemy hero or enemy ally and then acts only
 * through the model's permission hooks. While it is attached, its carrier may not use Protector or
 * Stealth unless the model finds it immune to enemy attachments. No ally on the side opposite the
 * card's owner may use Hidden, whether or not it carries the card.
 */
using System.Collections.Generic;

public class EnemyAttachmentAbility : SpecificCard {
	
	public EnemyAttachmentAbility(){
	}
	
	public override void Init(){
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets(){
		return 1;
	}
	
	public override void StartTargeting(){
		targets.Clear();
		
		MoveToCastPosition();
		MoveCameraToEnemy();
	}
	
	public override bool CanCast(){
		return GetTargets().Count > 0;
	}
	
	/// <summary>
	/// Candidates are the enemy hero, if there is one, then each enemy ally the current hero can
	/// target; CanCast needs at least one of them.
	/// </summary>
	public override List<ShadowEraCard> GetTargets(){
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		
		ShadowEraCard hero = GameModel.GetEnemyHero();
		if(hero != null){
			if(hero.CanBeTargetedBy(GameModel.GetHero())){
				targets.Add(hero);
			}
		}
		
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++){
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			if(card.CanBeTargetedBy(GameModel.GetHero())){
				targets.Add(card);
			}
		}
		
		return targets;
	}
	
	public override void OnCast(){
		targets[0].AttachCard(parent);
	}
	
	public override bool CheckCanUseProtector(ShadowEraCard check){
		if(check != parent.attachedTo) return true;
		if(GameModel.CheckImmuneToEnemyAttachments(check)) return true;
		return false;
	}
	
	public override bool CheckCanUseStealth(ShadowEraCard check){
		if(check != parent.attachedTo) return true;
		if(GameModel.CheckImmuneToEnemyAttachments(check)) return true;
		return false;
	}
	
	public override bool CheckCanUseHidden(ShadowEraCard check){
		if(check.ownerSide == parent.ownerSide) return true;
		if(check.cardType != CardTypeEnum.Ally) return true;
		return false;
	}
}
