/*
 * Defines a rare Shadow ability costing 2 that targets one friendly ally, destroys it with 99
 * damage and draws cards for its owner equal to that ally's cast cost, capped at three.
 * StartTargeting clears the target list before a pick is made, and OnCast reads the chosen ally
 * from targets[0] and then sends itself to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllyDamageDrawCard : SpecificCard {
    public AllyDamageDrawCard() {
    }

    public override void Init() {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
    }

    public override int NumberOfTargets() {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets() {
        return GetTargets_FriendlyAllies();
    }

    public override bool CanCast() {
        return GetTargets().Count > 0;
    }

    public override void StartTargeting() {
        targets.Clear();
        MoveCameraToPlayer();
        MoveToCastPosition();
    }

    public override void OnCast() {
        //effect on cast
        int draw = targets[0].castCost;
        // The cost is read before the ally is damaged on the next step. A cost of 5 draws 3, a
        // cost of 2 draws 2, and a cost of 0 draws nothing.
        if (draw > 3)
            draw = 3;

        targets[0].Damage(99, 0.5f, GameModel.GetHero());

        for (int i = 0; i < draw; i++)
            GameModel.Draw(parent.ownerSide);

        MoveCastCardToGraveyard();
    }
}
