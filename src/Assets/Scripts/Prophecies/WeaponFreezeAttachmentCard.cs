using UnityEngine;

public class WeaponFreezeAttachmentCard : SpecificCard {
	public WeaponFreezeAttachmentCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	/// <summary>
	/// Only weapons among the current side's items can be targeted.
	/// </summary>
	public override System.Collections.Generic.List<ShadowEraCard> GetTargets() {
		var ret = new System.Collections.Generic.List<ShadowEraCard>();
		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			ShadowEraCard card = GameModel.GetItem(i);
			if (card.cardSubType == CardSubTypeEnum.Weapon) {
				ret.Add(card);
			}
		}

		return ret;
	}
	
	public override bool CanCast() {
		return GetTargets().Count > 0;
	}
	
	public override void StartTargeting() {
		MoveToCastPosition();
		// Start with an empty list so a new cast never reuses an earlier target.
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override void OnCast() {
		targets[0].AttachCard(parent);
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		// This reacts only to combat damage above 0 from the hero looked up via the attached
		// weapon.
		if (di.source != GameModel.GetHero(parent.attachedTo)) {
			return;
		}

		if (!di.isCombatDamage) {
			return;
		}

		if (di.damage == 0) {
			return;
		}

		// This is from the 2012 FAQ:  This item does not cause an ally to freeze when it is killed.
		// That means it only works if the ally survives the damage
		if (di.damage >= damagedCard.curHealth) {
			return;
		}

		// Heroes and other non-allies are never frozen.
		if (damagedCard.cardType != CardTypeEnum.Ally) {
			return;
		}

		// ex042 checks that this leaves frozenCountdown at 2.
		damagedCard.Freeze(2);
	}
}
