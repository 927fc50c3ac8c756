/*
 * An artifact that sets usableByAnyone and usesShadowEnergy, and gives every ally not on its
 * owner's side -1 health while it is in play. Its ability costs 3 and only damages the artifact
 * itself.
 */
using UnityEngine;
using SharpUnit;

public class ContaminatedWellArtifact : SpecificCard {
	public ContaminatedWellArtifact() {
		
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
		parent.usableByAnyone = true;
		parent.usesShadowEnergy = true;
	}
	
	public override int GetHealthValueChange(ShadowEraCard card) {
		if (card.ownerSide == parent.ownerSide) {
			return 0;
		}
		
		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		return -1;
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	public override bool CanUseAbility() {
		return true;
	}
	
	public override void OnUseAbility() {
		parent.Damage(99);
	}
}
