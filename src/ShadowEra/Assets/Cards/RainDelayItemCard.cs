/*
 * Defines a common Neutral support ability costing 2 that, once cast, sits among its owner's
 * items, and its CanAttack answers false for any ally while other card types may attack. OnCast
 * sets a two-step countdown and spawns a scene object named "RainDelay". Each OnTurnEnd decrements
 * the countdown, and when it reaches 0, OnKilled removes that object and the card destroys itself.
 * CanCast refuses while either side already has an item numbered 151 in set 0.
 */
using UnityEngine;

public class RainDelayItemCard : SpecificCard {
    /// <summary>
    /// This holds the turn ends left before the card removes itself. OnCast sets it to 2, the first
    /// OnTurnEnd leaves 1, and the second reaches 0.
    /// </summary>
    private int turnCountdown;

    public RainDelayItemCard() {
    }

    public override void Init() {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
    }

    public override bool CanCast() {
        for (int i = 0; i < GameModel.ItemsCount(); i++)
            if (GameModel.GetItem(i).cardNumber == 151 && GameModel.GetItem(i).cardSet == 0)
                return false;

        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
            if (GameModel.GetEnemyItem(i).cardNumber == 151 && GameModel.GetEnemyItem(i).cardSet == 0)
                return false;

        return true;
    }

    public override bool CanAttack(ShadowEraCard check) {
        if (check.cardType == CardTypeEnum.Ally)
            return false;
        return true;
    }

    public override void OnKilled() {
        //remove effect
        GameObject child = GameObject.Find("RainDelay");
        if (child != null) {
            GameObject.Destroy(child);
        }
    }

    public override void OnTurnEnd() {
        turnCountdown--;
        if (turnCountdown == 0) {
            OnKilled();
            parent.DestroyCard();
        }
    }

    public override void OnCast() {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        GameModel.AddItem(parent);
        turnCountdown = 2;
        BlockInput(1f);

        // The effect is spawned only when the card has a scene object, so a card without one skips
        // it.
        if (parent.gameObject != null) {
            GameObject newSFX = (GameObject)GameObject.Instantiate(Resources.Load("sfx/RainDelay"));
            newSFX.name = "RainDelay";
        }
    }

    public override float AI_ActionScore() {
        // The computer player avoids this card when the enemy has no allies, or when its own
        // allies are at least as many. For example, 2 against 2 scores -100 and 1 against 3 scores
        // 0.
        if (GameModel.EnemyAlliesCount() == 0)
            return -100f;

        if (GameModel.AlliesCount() >= GameModel.EnemyAlliesCount())
            return -100f;

        return 0f;
    }
}
