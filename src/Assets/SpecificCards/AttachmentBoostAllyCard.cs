/*
 * Defines a Priest ally that gains one attack per card attached to it and passes any healing it
 * receives on to its owner's hero. Attach and detach notifications call UpdateAttack, which picks
 * up the bonus from GetAttackValueChange.
 */
using UnityEngine;

public class AttachmentBoostAllyCard : SpecificCard {
	public AttachmentBoostAllyCard() {
	}
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 4;
		parent.maxHealth = 6;
	}
	
	public override void OnHealed(ShadowEraCard card, ShadowEraCard source, int amount) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return;
		if(card != parent) return;
		
		// The hero is healed by the same amount the ally received. For example, an ally healed for
		// 2 heals its hero for 2.
		GameModel.GetHero(parent).Heal(amount, parent);
	}
	
	public override void OnCardAttached(ShadowEraCard attachedCard) {
		parent.UpdateAttack();
	}
	
	public override void OnCardDetached(ShadowEraCard attachedTo, ShadowEraCard removed, bool dontKill) {
		parent.UpdateAttack();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;
		if(card != parent) return 0;
		// The bonus equals the attachment count. For example, two attached cards give +2 and none
		// gives 0.
		return parent.AttachedCardsCount();
	}
}
