/*
 * Hunter trap item played face down that reacts when its owner's hero is attacked, unless a trap
 * has already triggered or the game is simulating. It aborts the combat and turns the attacker's
 * own damage back on it. It then disables the attacker for 1, destroys itself with 99 damage and
 * reports itself through TriggerTrap.
 */
using SharpUnit;

public class RicochetTrap : SpecificCard {

	public override void Init () {
        parent.cardName = "Ricochet Trap";
        parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType  = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Trap;
		parent.castCost = 3;
		parent.isPlayedFaceDown = true;
	}

	public override void OnCast ()
	{
		GameModel.AddItem ( parent );
	}

	public override void OnAttackBy (ShadowEraCard attacker, ShadowEraCard target)
	{
		if (GameModel.gameData.trapTriggered)
			return;
		if (target != GameModel.GetHero (parent.ownerSide))
			return;
		if (GameModel.isSimulating)
			return;

		GameModel.gameData.abortCombat = true;

		MoveCameraToEnemy();

		// An ally attacker takes damage equal to its own attack value, of its own attack type.
		if (attacker.cardType == CardTypeEnum.Ally)
		{
			attacker.Damage (attacker.attack, 2.0f, attacker, true, false, attacker.attackType);
		}
		else if (GameModel.GetWeapon (attacker) != null)
		{
			// A hero with a weapon takes the weapon's attack, lowered by its own armor's defense
			// if the weapon lets armor reduce it, then by reductions from the armor and the hero.
			// For example, weapon 4 against defense 1 leaves 3 before those reductions.
			int damage = GameModel.GetWeapon (attacker).attack;
			if (GameModel.GetArmor (attacker) != null)
			{
				ShadowEraCard shield = GameModel.GetArmor (attacker);
				int defense = shield.defense + shield.GetDefenseValueChange (shield);
				if (GameModel.GetWeapon (attacker).cardScript.ArmorCanReduceWeaponDamage ())
					damage -= defense;
				damage -= GameModel.GetAttackDamageReduction (shield, damage);
			}
			damage -= GameModel.GetAttackDamageReduction (attacker, damage);
			attacker.Damage (damage, 2.0f, attacker, true, false, attacker.attackType);
			// The reflected hit wears down the attacker's weapon and armor by one durability each.
			GameModel.GetWeapon (attacker).DecreaseDurability();
			if (GameModel.GetArmor (attacker) != null)
				GameModel.GetArmor (attacker).DecreaseDurability ();
		}
		// Runs for every attacker, including a hero with no weapon, who takes no damage.
		attacker.Disable (1);
		parent.Damage (99);
		GameModel.TriggerTrap (parent);

		MoveCameraToAll();
	}
}
