/// <summary>
/// Hero attachment costing 4 that, while its owner has exactly one ally, gives that ally +2 attack
/// and immunity to enemy attachments; with none, or with two or more allies, both hooks give
/// nothing. Because the bonus depends on the ally count, attack is recomputed with UpdateAttack on
/// cast and on kill when one ally is present. It is also recomputed for all the owner's allies
/// whenever one of the owner's allies is summoned.
/// </summary>
public class SoleAllyAttackBonus : SpecificCard {

	public SoleAllyAttackBonus(){
	}
	
	public override void Init(){
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}
	
	public override bool CanCast(){
		return CanCastAttachmentOnHero();
	}
	
	public override void OnCast(){
		GameModel.GetHero().AttachCard(parent);
		
		if(GameModel.AlliesCount(parent.ownerSide) == 1){
			GameModel.GetAlly(0).UpdateAttack();
		}
	}
	
	public override void OnKilled(){
		if(GameModel.AlliesCount(parent.ownerSide) == 1){
			GameModel.GetAlly(parent.ownerSide, 0).UpdateAttack();
		}
	}
	
	public override void OnSummoned(ShadowEraCard card){
		if(card.ownerSide != parent.ownerSide) return;
		if(card.cardType != CardTypeEnum.Ally) return;
		
		for(int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++){
			GameModel.GetAlly(parent.ownerSide, i).UpdateAttack();
		}
	}
	
	public override int GetAttackValueChange(ShadowEraCard card){
		if(card.ownerSide != parent.ownerSide) return 0;
		if(card.cardType != CardTypeEnum.Ally) return 0;
		if(GameModel.AlliesCount(parent.ownerSide) > 1) return 0;
		
		return 2;
	}
	
	public override bool CheckImmuneToEnemyAttachments(ShadowEraCard check){
		if(check.ownerSide != parent.ownerSide) return false;
		if(check.cardType != CardTypeEnum.Ally) return false;
		if(GameModel.AlliesCount(parent.ownerSide) > 1) return false;
		
		return true;
	}
}
