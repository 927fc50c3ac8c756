/*
 * A Priest ability that removes resources from both sides after a 4-second effect. OnCast only
 * places the card, pulls the camera back to show the whole board and starts the effect.
 * OnEffectDone is the callback that runs when the effect ends; it does the removal and then moves
 * the card to the graveyard.
 */
using UnityEngine;

public class ResourceDestroyerCard : SpecificCard {
	public ResourceDestroyerCard() {}

	public override void Init() {
		this.parent.rarity = RarityEnum.Uncommon;
		this.parent.usableBy = UsableBy.Priest;
		this.parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}
	
	public override void OnCast() {
		this.MoveToCastPosition();
		
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		DoEffect("sfx/PlaguePriest", null, 4f, OnEffectDone);
	}
	
	public void OnEffectDone() {
		if(GameModel.ResourcesCount() > 0) {
			// The count is fixed at 1, so the caster loses exactly one top resource whenever it
			// has any.
			int count = 1;
			for(int i=0; i<count; i++) {
				ShadowEraCard card = GameModel.GetTopResource();
				GameModel.RemoveResource(card);
				if(card.gameObject != null) {
					GameObject.Destroy(card.gameObject);
				}
			}
		}
		
		if(GameModel.EnemyResourcesCount() > 0) {
			// The enemy keeps at least 2 resources and loses at most 2. With 5 resources, the
			// minimum is 3 and 2 are removed. With 3, the minimum is 2 and 1 is removed. With 2 or
			// 1, count is 0 or negative, so the loop does not run.
			int minResources = Mathf.Max(2, GameModel.EnemyResourcesCount()-2);
			int count = (GameModel.EnemyResourcesCount() - minResources);
			for(int i=0; i<count; i++) {
				ShadowEraCard card = GameModel.GetTopEnemyResource();
				GameModel.RemoveResource(card);
				if(card.gameObject != null) {
					GameObject.Destroy(card.gameObject);
				}
			}
		}
		
		MoveCastCardToGraveyard();
	}

	public override bool CanCast() {
		// The card is castable when either side has a resource, even if only one side can lose
		// any.
		if(GameModel.ResourcesCount() > 0 || GameModel.EnemyResourcesCount() > 0) {
			return true;
		}

		return false;
	}
}
