/// <summary>
/// Support ability costing 4 that joins the items on cast and lifts the current hero's shadow
/// energy to the enemy hero's when that is higher; 1 against 4 becomes 4. While in play it blocks
/// abilities of any hero except its owner's, and it destroys itself with 99 damage when a turn
/// starts.
/// </summary>
public class ShadowEnergyShare : SpecificCard {
	
	public ShadowEnergyShare(){
	}

	public override void Init(){
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 4;
	}
	
	public override bool CanCast(){
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast(){
		GameModel.AddItem(parent);
		
		if(GameModel.GetEnemyHero().shadowEnergy > GameModel.GetHero().shadowEnergy){
			GameModel.GetHero().SetShadowEnergy(GameModel.GetEnemyHero().shadowEnergy);
		}
	}
	
	public override bool CheckCanUseAbilities(ShadowEraCard check){
		if(check.cardType != CardTypeEnum.Hero) return true;
		if(check == GameModel.GetHero(parent)) return true;
		
		return false;
	}
	
	public override void OnTurnStart(){
		parent.Damage(99);
	}
}
