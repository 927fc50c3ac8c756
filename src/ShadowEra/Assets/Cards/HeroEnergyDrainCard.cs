/*
 * Defines a common Shadow ability costing 4 whose CanCast returns true. It sets both heroes'
 * shadow energy to 0 and deals 2 damage to each, with the caster's hero as the damage source.
 * AI_ActionScore rates the card for the computer player by comparing the two heroes' health and
 * energy.
 */
using UnityEngine;

public class HeroEnergyDrainCard : SpecificCard {
    public HeroEnergyDrainCard() {
    }

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

    public override bool CanCast() {
        return true;
    }

    public override void OnCast() {
        //effect on cast
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        UpdateHand();

        ShadowEraCard hero;
        hero = GameModel.GetHero();
        hero.SetShadowEnergy(0);
        hero.Damage(2, 0f, GameModel.GetHero());
        // The same variable is reused for the enemy hero, while the damage source stays the
        // caster's hero.
        hero = GameModel.GetEnemyHero();
        hero.SetShadowEnergy(0);
        hero.Damage(2, 0f, GameModel.GetHero());
        MoveCastCardToGraveyard();
    }

    public override float AI_ActionScore() {
        // For example, own health 8 against enemy health 4 scores 20 - 100 + 100 = 20. Own health
        // 3 against enemy health 20 scores -200 before the energy check.
        float score = 0f;
        ShadowEraCard hero, enemyHero;
        hero = GameModel.GetHero();
        enemyHero = GameModel.GetEnemyHero();
        if (hero.curHealth > enemyHero.curHealth)
            score += 20f;

        //we are low on health
        if (hero.curHealth < 10)
            score -= 100;

        //if we are close to losing, don't cast this
        if (hero.curHealth < 5)
            score -= 100;

        //they are close to losing, cast this
        if (enemyHero.curHealth < 5)
            score += 100;

        // This bonus applies when the caster has at most 1 energy and the enemy has at least 3, so
        // the drain takes more from the enemy than from the caster.
        if (hero.shadowEnergy <= 1 && enemyHero.shadowEnergy >= 3)
            score += 50;

        return score;
    }
}
