/*
 * A Rogue attachment ability that binds itself to one of the caster's weapons. GetTargets scans
 * the caster's items for weapons, and both CanCast and the AI score depend on that list being
 * non-empty. OnCast links the two cards both ways: parent.attachedTo points at the weapon, and the
 * weapon's AttachCard records the card.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoisonAttachmentCard : SpecificCard {
	public PoisonAttachmentCard() {}

	public override void Init() {
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Rogue;
		this.parent.cardType = CardTypeEnum.Ability;
		this.parent.cardSubType = CardSubTypeEnum.Attachment;
		this.parent.castCost = 2;
	}

	public override bool CanCast() {
		return (GetTargets().Count > 0);
	}

	public override int NumberOfTargets() {
		return 1;
	}

	/// <summary>
	/// Builds a new list on each call instead of reading the stored targets field, so it stays
	/// valid after targets are chosen.
	/// </summary>
	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		
		for(int i=0; i<GameModel.ItemsCount(); i++) {
			ShadowEraCard target = GameModel.GetItem(i);
			if(target.cardSubType == CardSubTypeEnum.Weapon) {
				// A weapon that already has an attached card numbered 104 from the Base set is
				// left out, so such a weapon is not offered again.
				bool canSet = true;
				for(int j=0; j<target.attachedCards.Count; j++) {
					if(target.attachedCards[j].cardNumber == 104 && target.attachedCards[j].cardSet == CardSet.Base) {
						canSet = false;
					}
				}
				
				if(canSet) {
					targets.Add(target);
				}
			}
		}
		
		return targets;
	}

	public override void StartTargeting() {
		this.targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override void OnCast() {
		parent.attachedTo = targets[0];
		targets[0].AttachCard(parent);
	}

	public override float AI_ActionScore () {
		if(CanCast()) {
			return 120f;
		}

		return -200;
	}
}
