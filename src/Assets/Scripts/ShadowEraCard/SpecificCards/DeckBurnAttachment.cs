/// <summary>
/// Hero attachment costing 4 that drains decks while the matching hero holds shadow energy. When a
/// turn ends and the current side's hero has any energy, the last card in that side's deck goes to
/// the graveyard and the model is told of the discard, or that hero takes 1 damage if the deck is
/// empty. When a turn starts, the same happens for the side opposite the current one.
/// </summary>
public class DeckBurnAttachment : SpecificCard {
	
	public DeckBurnAttachment(){
	}
	
	public override void Init(){
		parent.rarity = RarityEnum.Common;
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
	}
	
	public override void OnTurnEnd(){
		if(GameModel.GetHero().shadowEnergy > 0){
			if(GameModel.DeckCount() > 0){
				ShadowEraCard card = GameModel.GetDeck(GameModel.DeckCount()-1);
				GameModel.RemoveDeck(card);
				GameModel.AddGraveyard(card);
				GameModel.OnDiscardFromDeck(GameModel.CurSide());
			}else{
				GameModel.GetHero().Damage(1, 0, null, false, true);
			}
		}
	}
	
	public override void OnTurnStart(){
		if(GameModel.GetEnemyHero().shadowEnergy > 0){
			if(GameModel.EnemyDeckCount() > 0){
				ShadowEraCard card = GameModel.GetEnemyDeck(GameModel.EnemyDeckCount()-1);
				GameModel.RemoveDeck(card);
				GameModel.AddGraveyard(card);
				GameModel.OnDiscardFromDeck(1-GameModel.CurSide());
			}else{
				GameModel.GetEnemyHero().Damage(1, 0, null, false, true);
			}
		}
	}
}
