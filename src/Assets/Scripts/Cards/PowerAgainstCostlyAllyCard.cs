/*
 * Defines a 3-cost 3/4 ally that deals 1 extra damage when it is the attacker and the target is an
 * ally costing 4 or more, while its passives are allowed.
 */
using UnityEngine;

public class PowerAgainstCostlyAllyCard : SpecificCard {
    public PowerAgainstCostlyAllyCard() {}

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
    }

    public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg) {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return 0;
        if (check != parent)
            return 0;
        // The attacker check gives no bonus when parent is defending. The castCost and cardType
        // checks skip cheap allies and non-Ally targets.
        if (GameModel.gameData.attacker == parent && GameModel.gameData.target.castCost >= 4 &&
            GameModel.gameData.target.cardType == CardTypeEnum.Ally) {
            return 1;
        }
        return 0;
    }

}
