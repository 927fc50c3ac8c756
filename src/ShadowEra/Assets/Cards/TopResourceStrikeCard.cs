/*
 * Defines a common Shadow ability costing 1 that destroys one enemy item or support ability with
 * cast cost at most 4, together with the caster's own top resource. Both cards get a fireball
 * effect and 99 damage, each with the same 3f timing value. CanCast needs at least one qualifying
 * target, and the computer player plays the card only when it holds more than five resources.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopResourceStrikeCard : SpecificCard {
    public TopResourceStrikeCard() {
    }

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 1;
    }

    public override int NumberOfTargets() {
        return 1;
    }

    public override List<ShadowEraCard> GetTargets() {
        List<ShadowEraCard> returnList = new List<ShadowEraCard>();
        foreach(ShadowEraCard card in GetTargets_AllEnemyItemsOrSupportAbilities()) {
            // A target costing 4 qualifies and one costing 5 does not.
            if (card.castCost <= 4)
                returnList.Add(card);
        }
        return returnList;
    }

    public override bool CanCast() {
        return GetTargets().Count > 0;
    }

    public override void OnCast() {
        //effect on cast
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        DoEffect("sfx/Fireball", GameModel.GetTopResource(), 3f);
        DoEffect("sfx/Fireball", targets[0], 3f);
        // The caster's own top resource is damaged as well, so the caster loses one resource.
        GameModel.GetTopResource().Damage(99, 3f);
        targets[0].Damage(99, 3f);
        MoveCastCardToGraveyard();
    }

    public override float AI_ActionScore() {
        if (CanCast() == false)
            return -100;
        // With 5 resources the score is -100, and with 6 it is 50.
        if (GameModel.ResourcesCount() <= 5)
            return -100;
        return 50;
    }
}
