/*
 * Defines a Priest ability that strips attachments from the heroes, allies and items of both
 * sides, current side first and enemy side second. It then moves itself to the graveyard through
 * MoveCastCardToGraveyard.
 */
using UnityEngine;

public class PurgeAttachmentsCard : SpecificCard {
	public PurgeAttachmentsCard() {
	}
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}
	
	public override void OnCast() {
		ShadowEraCard hero = GameModel.GetHero();
		// Heroes are checked for null before use. Allies with no attachments are skipped, while
		// RemoveAttachCards is called on every item.
		if(hero != null) hero.RemoveAttachCards();
		for(int i = 0;i < GameModel.AlliesCount();i++) {
			ShadowEraCard ally = GameModel.GetAlly(i);
			if(ally.attachedCards.Count > 0) {
				ally.RemoveAttachCards();
			}
		}
		for(int i = 0;i < GameModel.ItemsCount();i++) {
			GameModel.GetItem(i).RemoveAttachCards();
		}
		
		hero = GameModel.GetEnemyHero();
		if(hero != null) hero.RemoveAttachCards();
		for(int i = 0;i < GameModel.EnemyAlliesCount();i++) {
			ShadowEraCard ally = GameModel.GetEnemyAlly(i);
			if(ally.attachedCards.Count > 0) {
				ally.RemoveAttachCards();
			}
		}
		for(int i = 0;i < GameModel.EnemyItemsCount();i++) {
			GameModel.GetEnemyItem(i).RemoveAttachCards();
		}
		
		// The card leaves play only after both sides are purged.
		MoveCastCardToGraveyard();
	}
}
