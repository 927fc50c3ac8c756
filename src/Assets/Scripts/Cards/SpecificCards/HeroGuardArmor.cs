/*
 * Armor that, when an ally attacks its owner's hero, deals 99 damage back to the attacker and
 * stops the combat if that damage kills it.
 */
using UnityEngine;
public class HeroGuardArmor : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 3;
        parent.defense = 1;
        parent.durability = 2;
    }
    public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
    {
        if (attacker.cardType != CardTypeEnum.Ally) return;
        if (target != GameModel.GetHero(parent)) return;
        attacker.Damage(99, 2f, GameModel.GetHero(parent));
        // Combat is aborted only when the attacker is no longer in play and alive, so an attacker
        // that survives the 99 damage still completes its attack.
        if(!GameModel.StillInPlayAndAlive(attacker))
        {
			GameModel.gameData.abortCombat = true;
        }
    }
}
