/*
 * Defines a Priest attachment ability that attaches to the hero and remembers the last ability
 * targeted during its owner's turn. If that remembered ability is then removed without dontKill,
 * the hero gains 1 shadow energy and heals 3. OnTargeted records the pair, OnCardDetached and
 * Detatch check it, and OnTurnEnd clears it, so the memory lasts at most one turn.
 */
using UnityEngine;
using System.Collections.Generic;

public class LingeringEssenceCard : SpecificCard {
	/// <summary>
	/// Holds the ability last targeted on the owner's turn. It is compared by reference against
	/// removed cards.
	/// </summary>
	ShadowEraCard lastTargetedAbility;
	/// <summary>
	/// Holds the card that made that targeting. Only a different targeter can clear the memory by
	/// picking a non-ability target.
	/// </summary>
	ShadowEraCard lastTargeter;
	
	public LingeringEssenceCard() {
	}
	public override void Init() {
		parent.cardName = "Lingering Essence";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	
	public override bool CanCast() {
		ShadowEraCard hero = GameModel.GetHero(parent);
		for(int i = 0;i < hero.attachedCards.Count;i++) {
			// The cast is refused while the hero already carries card 68 of the Prophecies set.
			if(hero.attachedCards[i].IsCardNumber(68, CardSet.Prophecies))
				return false;
		}
		
		return true;
	}
	
	public override void OnCast() {
		ShadowEraCard hero = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff", parent.attachedTo, 3);
	}
	
	public override void OnTargeted(ShadowEraCard targeter, ShadowEraCard target) {
		// Targeting during the opponent's turn leaves the remembered pair untouched.
		if(GameModel.CurSide() != parent.ownerSide) return;
		
		if(target.cardType == CardTypeEnum.Ability) {
			lastTargetedAbility = target;
			lastTargeter = targeter;
		} else if(lastTargeter != targeter) {
			lastTargetedAbility = null;
			lastTargeter = null;
		}
	}
	
	public override void Detatch(bool dontKill, bool parentLeftPlay) {
		if(parent.gameObject) {
			parent.gameObject.transform.parent = null;
		}
		ShadowEraCard on = parent.attachedTo;
		on.attachedCards.Remove(parent);
		// With dontKill the card just leaves its host, with no reward and no destruction.
		if(dontKill) return;
		// This covers removal of this card itself. The reward is granted before DestroyCard runs.
		if(lastTargetedAbility == parent) {
			ShadowEraCard hero = GameModel.GetHero(parent);
			hero.SetShadowEnergy(hero.shadowEnergy + 1);
			hero.Heal(3, hero);
		}
		parent.DestroyCard();
	}
	
	public override void OnCardDetached(ShadowEraCard attachedTo, ShadowEraCard removed, bool dontKill) {
		// The reward requires the remembered ability, the owner's turn and a killing removal. For
		// example, energy goes 6 to 7 and health rises by 3.
		if(lastTargetedAbility != removed) return;
		if(GameModel.CurSide() != parent.ownerSide) return;
		if(dontKill) return;
		
		ShadowEraCard hero = GameModel.GetHero(parent);
		hero.SetShadowEnergy(hero.shadowEnergy + 1);
		hero.Heal(3, hero);
	}
	
	public override void OnTurnEnd() {
		lastTargetedAbility = null;
		lastTargeter = null;
	}
}
