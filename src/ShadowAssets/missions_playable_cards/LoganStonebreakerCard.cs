/*
 * A hero card whose ability, for 4 shadow energy, gives the hero's weapon +1 attack until turn end
 * and lets the hero's attacks destroy a non-hero target outright. OnUseAbility sets isUsedAbility
 * and refreshes the weapon. The game reads the bonus back through GetAttackValueChange. OnSummoned
 * refreshes a weapon equipped later in the turn, and OnTurnEnd clears the flag and refreshes
 * again. OnAttackDamage does the kill with 99 damage after setting abortCombat.
 */
using UnityEngine;

public class LoganStonebreakerCard : SpecificCard
{

    public LoganStonebreakerCard() {}

    public override void Init()
    {
        parent.cardName = "Logan Stonebreaker";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Shadow | UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;
        parent.maxHealth = 30;
    }

    public override int AbilityCost()
    {
        return 4;
    }

    public override bool CanUseAbility()
    {
        return true;
    }

    /// <summary>
    /// Set when the ability is used and cleared at the owner's turn end. Every bonus in this card
    /// is gated on it.
    /// </summary>
    private bool isUsedAbility;

    public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) 
    {
        if (target.cardScript.IsImmuneToShadowAbilities())
            return;

        if (isUsedAbility) {
            //делаем хак, чтобы снизить урон до 0, но он не увеличился при этом
            bool shadowEnergy = GameModel.gameData.usedShadowEnergy;

            GameModel.gameData.usedShadowEnergy = true;

            if (attacker == parent) {
                // The kill applies only to a living non-hero target whose damage reduction would
                // not swallow the whole 99. If GetDamageReduction returns 99, the target is left
                // to normal combat.
                if (target.curHealth > 0 && target.cardType != CardTypeEnum.Hero && target.GetDamageReduction(target, 99, parent, false, AttackTypeEnum.Sword) != 99) {
                    GameModel.gameData.abortCombat = true;
                    target.Damage(99, 0, parent);
                }
            }
            GameModel.gameData.usedShadowEnergy = shadowEnergy;
        }
    }

    public override  int NumberOfAbilityTargets()
    {
        return 0;
    }

    public override void OnSummoned(ShadowEraCard card) 
    {
        // A weapon attached after the ability must pick up the +1 as well, so its attack is
        // recomputed here.
        if (isUsedAbility && card.cardSubType == CardSubTypeEnum.Weapon) 
            card.UpdateAttack();
    }

    public override void OnUseAbility()
    {
        isUsedAbility = true;

        if (GameModel.GetWeapon(parent) != null) {
            GameModel.GetWeapon(parent).UpdateAttack();
            //покажем прикрепившуюся карту (через бафф)
            DoEffect("sfx/PriestBuff", GameModel.GetWeapon(parent), 3.0f);
        }
    }

    public override void OnTurnEnd()
    {
        if (isUsedAbility) {
            isUsedAbility = false;
            // Recomputed after the flag is cleared, so the weapon drops back to its base attack.
            if (GameModel.GetWeapon(parent) != null)
                GameModel.GetWeapon(parent).UpdateAttack();
        }
    }

    public override int GetAttackValueChange(ShadowEraCard card) 
    {
        // The bonus applies only to the card that is currently the hero's weapon. For example, a
        // weapon showing 2 shows 3 after the ability and 2 again after turn end.
        if (isUsedAbility && card == GameModel.GetWeapon(parent))
            return 1;
        return 0;
    }

    public override float AI_ActionScore() {
        // The AI uses the ability only while a weapon is equipped.
        if (GameModel.GetWeapon(parent) != null)
            return 100;
        return -100;

    }



}
