/*
 * Ability costing 1 that clears negative effects from one hero or ally on either side. GetTargets
 * offers, in order, the current hero, its allies, the enemy hero and the enemy allies, keeping
 * only cards the current hero can target that also report negative effects, so CanCast fails when
 * nothing needs clearing. OnCast sends the spent card to the graveyard before clearing the first
 * chosen target.
 */
using System.Collections.Generic;

public class RemoveNegativeEffectsAbility : SpecificCard {

	public RemoveNegativeEffectsAbility(){
	}
	
	public override void Init(){
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 1;
	}
	
	public override int NumberOfTargets(){
		return 1;
	}
	
	public override bool CanCast(){
		return GetTargets().Count > 0;
	}
	
	public override List<ShadowEraCard> GetTargets(){
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		
		ShadowEraCard hero = GameModel.GetHero();
		if(hero != null){
			// The current hero is the targeting source for this check and for every candidate
			// below.
			if(hero.CanBeTargetedBy(hero) && hero.HasNegativeEffects()){
				targets.Add(hero);
			}
		}
		
		for(int i = 0; i < GameModel.AlliesCount(); i++){
			ShadowEraCard card = GameModel.GetAlly(i);
			if(card.CanBeTargetedBy(hero) && card.HasNegativeEffects()){
				targets.Add(card);
			}
		}
		
		ShadowEraCard enemyHero = GameModel.GetEnemyHero();
		if(enemyHero != null){
			if(enemyHero.CanBeTargetedBy(hero) && enemyHero.HasNegativeEffects()){
				targets.Add(enemyHero);
			}
		}
		
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++){
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			if(card.CanBeTargetedBy(hero) && card.HasNegativeEffects()){
				targets.Add(card);
			}
		}
		
		return targets;
	}

	public override void StartTargeting(){
		targets.Clear();
		
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override void OnCast(){
		MoveCastCardToGraveyard();
		targets[0].RemoveNegativeEffects();
	}
}
