/*
 * Defines a mage hero whose 5-energy ability deals 4 electric damage to every ally on both sides
 * that is not immune to shadow abilities. It takes no target, and CanUseAbility needs only one
 * ally on either side. The AI score weighs enemy losses against own losses by health and cast
 * cost, then divides by the ability cost.
 */
using UnityEngine;

public class NishavenCard : SpecificCard {
    public override void Init()
    {
        base.parent.cardName = "Nishaven";
        base.parent.rarity = RarityEnum.Hero;
        base.parent.usableBy = UsableBy.Character | UsableBy.Mage;
        base.parent.cardType = CardTypeEnum.Hero;
        base.parent.usesShadowEnergy = true;
        base.parent.maxHealth = 26;
    }

    public override bool CanUseAbility()
    {
        if (GameModel.AlliesCount() > 0 || GameModel.EnemyAlliesCount() > 0) {
            return true;
        }

        return false;
    }

    public override void OnUseAbility()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        DoEffect("sfx/PlasmaBlastNishaven", null, 8f);
        // Enemy allies are hit first, then own allies, each with the same 6.5 value passed to
        // Damage.
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
            if (!GameModel.GetEnemyAlly(i).cardScript.IsImmuneToShadowAbilities()) {
                GameModel.GetEnemyAlly(i).Damage(4, 6.5f, base.parent, false, false, AttackTypeEnum.Electric);
            }
        }

        for (int j = 0; j < GameModel.AlliesCount(); j++) {
            if (!GameModel.GetAlly(j).cardScript.IsImmuneToShadowAbilities()) {
                GameModel.GetAlly(j).Damage(4, 6.5f, base.parent, false, false, AttackTypeEnum.Electric);
            }
        }
    }

    public override int AbilityCost()
    {
        return 5;
    }

    public override float AI_ActionScore()
    {
        // Each ally adds max(4, curHealth) × castCost, counted positive for enemies and negative
        // for own allies. For example, an enemy ally with 6 health costing 3 gives 18, and an own
        // ally with 2 health costing 2 gives max(4, 2) × 2 = 8. The score is then (18 - 8) / 5 =
        // 2.
        int num = 0;
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
            ShadowEraCard enemyAlly = GameModel.GetEnemyAlly(i);
            num += Mathf.Max(4, enemyAlly.curHealth) * enemyAlly.castCost;
        }

        for (int j = 0; j < GameModel.AlliesCount(); j++) {
            ShadowEraCard ally = GameModel.GetAlly(j);
            num -= Mathf.Max(4, ally.curHealth) * ally.castCost;
        }

        float result = num / (float)AbilityCost();
        return result;
    }
}
