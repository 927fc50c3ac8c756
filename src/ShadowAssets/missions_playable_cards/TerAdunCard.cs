/*
 * A hero card whose ability, for 4 shadow energy, destroys one item by dealing it 99 damage. The
 * targets are every item on either side that GameModel.CheckCanItemBeDestroyed accepts, with own
 * items listed first. The ability is therefore usable whenever any destructible item exists. The
 * AI picks among enemy items and scores the action -500 when its pick is still a friendly item.
 */
using System.Collections.Generic;

using UnityEngine;

public class TerAdunCard : SpecificCard
{

    public TerAdunCard() {}

    public override void Init()
    {
        parent.cardName = "Ter Adun";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Shadow | UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;
        parent.maxHealth = 30;
    }

    public override int AbilityCost() {
        return 4;
    }

    public override void OnUseAbility() {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        DoEffect("sfx/FireBall", targets[0], 3.0f);
        targets[0].Damage(99, 3.0f);
    }

    public override int NumberOfAbilityTargets(){
        return 1;
    }

    public override bool CanUseAbility() {
        if (GetAbilityTargets().Count > 0)
            return true;
        return false;
    }

    public override List<ShadowEraCard> GetAbilityTargets ()
    {
        var list = new List<ShadowEraCard>();
        // Own items come first in the list, and the AI relies on the first entry as its fallback
        // pick.
        for (int i = 0; i < GameModel.ItemsCount(); i++)
            if (GameModel.CheckCanItemBeDestroyed(GameModel.GetItem(i)))
                list.Add(GameModel.GetItem(i));
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
            if (GameModel.CheckCanItemBeDestroyed(GameModel.GetEnemyItem(i)))
                list.Add(GameModel.GetEnemyItem(i));
        
        return list;
    }

    public override float AI_ActionScore() {
        // The pick falls back to the first listed target, which is friendly when the enemy has no
        // destructible item. The large negative score then keeps the AI from destroying its own
        // gear.
        if (AI_PickBestTarget().ownerSide == parent.ownerSide)
            return -500f;
        return 100f;
    }

    public override ShadowEraCard AI_PickBestTarget()
    {
        List<ShadowEraCard> alliesItems = GetAbilityTargets();

        // Seeded with the first target so a pick exists even when every item is friendly. Friendly
        // items are skipped in the loop.
        ShadowEraCard target = alliesItems[0];

        for (var i=0; i< alliesItems.Count; i++) {
            var curTarget = alliesItems[i];
            if (curTarget.ownerSide == parent.ownerSide) 
                continue;

            // A later enemy weapon always replaces the pick, so the last weapon listed wins among
            // weapons. Enemy armor replaces any non-weapon. Any other case, including armor facing
            // a weapon, replaces the pick only if it costs more or the pick is still friendly. For
            // example, enemy armor costing 2 then an enemy weapon costing 1 ends on the weapon.
            if (curTarget.cardSubType == CardSubTypeEnum.Weapon) 
                target = curTarget;
            else if ((curTarget.cardSubType == CardSubTypeEnum.Armor) && (target.cardSubType != CardSubTypeEnum.Weapon)) 
                target = curTarget;
            else if ((curTarget.castCost > target.castCost) || (target.ownerSide == parent.ownerSide)) 
                target = curTarget;
        }
        return target;
    }

}
