/*
 * Defines a Priest artifact item that goes into play through GameModel.AddItem. Whenever it is
 * notified of a cast attachment that already has a card to sit on, it deals 1 magic damage to the
 * opposing hero.
 */
using UnityEngine;

public class ArtifactDamageCard : SpecificCard {
	public ArtifactDamageCard() {
	}
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
	}
	
	public override void OnCast() {
		GameModel.AddItem(parent);
	}
	
	public override void OnCardCast(ShadowEraCard card) {
		if(card.attachedTo == null) return;
		if(card.cardSubType != CardSubTypeEnum.Attachment) return;
		
		ShadowEraCard otherHero = GameModel.GetHero();
		// The code checks both the current hero and the enemy hero and skips the owner's own, so
		// only the opposing hero is hit, whichever side's turn it is.
		if(otherHero != GameModel.GetHero(parent)) {
			otherHero.Damage(1, 0, GameModel.GetHero(parent), false, false, AttackTypeEnum.Magic);
		}
		otherHero = GameModel.GetEnemyHero();
		if(otherHero != GameModel.GetHero(parent)) {
			otherHero.Damage(1, 0, GameModel.GetHero(parent), false, false, AttackTypeEnum.Magic);
		}
	}
}
