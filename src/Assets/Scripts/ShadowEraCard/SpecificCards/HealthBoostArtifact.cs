/// <summary>
/// Artifact item whose 3-cost ability destroys the artifact itself with 99 damage. While it is in
/// play, GetHealthValueChange adds 1 health to each ally on its owner's side and 0 to any other
/// card, such as a hero or an enemy ally.
/// </summary>
public class HealthBoostArtifact : SpecificCard {

	public HealthBoostArtifact(){
	}

	public override void Init(){
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
		parent.usableByAnyone = true;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost(){
		return 3;
	}

	public override void OnUseAbility(){
		parent.Damage(99);
	}
	
	public override int GetHealthValueChange(ShadowEraCard card){
		if(card.ownerSide != parent.ownerSide) return 0;
		if(card.cardType != CardTypeEnum.Ally) return 0;
		
		return 1;
	}
}
