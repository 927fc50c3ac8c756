/// <summary>
/// A Bow weapon that, when its hero's attack deals damage to a hero, takes one durability off that
/// hero's weapon and armor.
/// </summary>
public class WeevilTippedCrossbow : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Weevil-tipped Crossbow";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Ranger | UsableBy.Undead;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 3;
		parent.attack = 2;
		parent.durability = 2;
		parent.attackType = AttackTypeEnum.Bow;
	}

	public override bool CanCast()
	{
		return true;
	}

	public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
	{
		if (GameModel.GetHero(parent) != attacker)
		{
			return;
		}

		// Attacks on allies are ignored.
		if (target.cardType != CardTypeEnum.Hero)
		{
			return;
		}

		// Each item is checked separately, so a hero with only armor still loses armor durability.
		if (GameModel.GetWeapon(target) != null)
		{
			GameModel.GetWeapon(target).DecreaseDurability();
		}

		if (GameModel.GetArmor(target) != null)
		{
			GameModel.GetArmor(target).DecreaseDurability();
		}
	}
}
