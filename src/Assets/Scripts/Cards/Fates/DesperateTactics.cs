/*
 * Warrior ability that takes two targets in order: first the caster's own weapon, then any enemy.
 * GetTargets and StartTargeting both branch on how many targets are already picked. The camera
 * moves to the player for the weapon stage and to the enemy side for the second stage. CanCast
 * repeats the weapon check and also needs at least one enemy target. On cast, the weapon takes 99
 * damage and the enemy takes the weapon's attack plus one, then the card goes to the graveyard.
 */
using System.Collections.Generic;
using SharpUnit;


public class DesperateTactics : SpecificCard
{
	public override void Init ()
	{
		parent.cardName = "Desperate Tactics";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override int NumberOfTargets ()
	{
		return 2;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> ret = new List<ShadowEraCard>();

        if (targets.Count == 0)
        {
            MoveCameraToPlayer();

            ShadowEraCard hero = GameModel.GetHero(parent.ownerSide);
            ShadowEraCard target = GameModel.GetWeapon(hero);
            // The weapon must be targetable and allowed to be destroyed, the same test CanCast
            // uses.
            if (target != null && target.CanBeTargetedBy(parent) == true && GameModel.CheckCanItemBeDestroyed(target) == true)
            {
                ret.Add(target);
            }
        }
        else
        {
            return GetTargets_AllEnemies();
        }

        return ret;
    }

    public override void StartTargeting()
    {
        // One target picked means the weapon stage is done, so the card moves to its cast position
        // and the camera turns to the enemy.
        if (targets.Count == 1)
        {
            MoveToCastPosition();
            MoveCameraToEnemy();
        }
        else
        {
            MoveCameraToPlayer();
        }
    }

    public override bool CanCast()
    {
        if (GetTargets_AllEnemies().Count == 0)
            return false;

        ShadowEraCard hero = GameModel.GetHero(parent.ownerSide);
        ShadowEraCard target = GameModel.GetWeapon(hero);
        if (target != null && target.CanBeTargetedBy(parent) == true && GameModel.CheckCanItemBeDestroyed(target) == true)
        {
            return true;
        }

        return false;
    }

    public override void OnCast()
    {
        MoveCameraToAll();

        if (targets.Count == 2)
        {
            // Read before the weapon is damaged: a weapon with 3 attack gives 4 damage to the
            // second target.
            int damageToConduit = targets[0].attack + 1;

            targets[0].Damage(99, 0.5f, parent);
            targets[1].Damage(damageToConduit, 0.5f, parent);
        }

        MoveCastCardToGraveyard();
    }
}
