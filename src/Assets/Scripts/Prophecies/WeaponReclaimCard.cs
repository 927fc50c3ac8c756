/*
 * Defines an ally that is forced to be the defender whenever a hero attacks. When its own combat
 * damage hits a hero, it sends that hero's weapon back to the original owner's hand, but only if
 * that hand has room.
 */
using UnityEngine;

public class WeaponReclaimCard : SpecificCard {
	public WeaponReclaimCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 2;
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}

		if (!di.isCombatDamage) {
			return;
		}

		if (di.source != parent) {
			return;
		}

		if (di.damage <= 0) {
			return;
		}

		// Hand room is measured for the hero's original owner, the player who receives the weapon.
		if (damagedCard.cardType == CardTypeEnum.Hero && GameModel.HandCount(damagedCard.originalOwner) < GameModel.MaxHandSize(damagedCard.originalOwner)) {
			ShadowEraCard weapon = GameModel.GetWeapon(damagedCard);
			if (weapon != null) {
				weapon.ResetCard();
				GameModel.RemoveItem(weapon);
				// Ownership goes back to the original owner before the weapon is added to a hand.
				weapon.ownerSide = weapon.originalOwner;
				GameModel.AddHand(weapon);
				// Only runs when a scene object exists. The weapon is detached from its parent and
				// tweened to half a unit below the damaged hero.
				if (weapon.gameObject != null) {
					weapon.gameObject.transform.parent = null;
					Vector3 pos = damagedCard.gameObject.transform.position;
					pos.y -= 0.5f;
					sTween.moveTo(weapon.gameObject, 0.5f, 1, pos);
				}
			}
		}
	}

	/// <summary>
	/// Returns true only for this card and only when the attacker is a hero, so ally attacks are
	/// not affected.
	/// </summary>
	public override bool CheckIsDefender(ShadowEraCard checkCard, ShadowEraCard attacker) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return false;
		}

		if (checkCard != parent) {
			return false;
		}

		if (attacker.cardType != CardTypeEnum.Hero) {
			return false;
		}

		return true;
	}
}
