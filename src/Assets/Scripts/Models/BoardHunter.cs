/*
 * Configures a Warrior weapon costing 3, with 2 attack and 2 durability, that hurts its own hero
 * when it is first cast.
 */
using UnityEngine;

public class SelfDamageOnCastWeapon : SpecificCard {
	public SelfDamageOnCastWeapon() {}
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 3;
		parent.attack = 2;
		parent.durability = 2;
	}

	public override void OnCast() {
		// A card already marked summonedAlready skips the 1 self-damage but still joins the items.
		if (!parent.summonedAlready) {
			GameModel.GetHero().Damage(1, 0.5f, GameModel.GetHero());
		}

		GameModel.AddItem(parent);
	}

}
