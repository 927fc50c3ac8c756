/*
 * A hero card whose ability, for 3 shadow energy, gives the hero's weapon +2 attack until turn end
 * and, while active, discards a card from the enemy hand in OnSpecialCase. The usedAbility flag
 * links the steps. OnUseAbility sets it and refreshes the weapon, and GetAttackValueChange
 * supplies the bonus. OnSummoned refreshes a weapon equipped mid-turn, and OnTurnEnd clears the
 * flag and refreshes again.
 */
using UnityEngine;

public class SerenaThoughtripperCard : SpecificCard
{

    public SerenaThoughtripperCard() {}

    public override void Init()
    {
        parent.cardName = "Serena Thoughtripper";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Human | UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;
        parent.maxHealth = 27;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override bool CanUseAbility()
    {
        return true;
    }

    private bool usedAbility;

    public override void OnTurnEnd()
    {
        // The flag is cleared before the weapon refresh, so the refreshed attack no longer
        // includes the +2.
        usedAbility = false;
        if (GameModel.GetWeapon(parent) != null)
            GameModel.GetWeapon(parent).UpdateAttack();
    }

    public override int GetAttackValueChange(ShadowEraCard card) 
    {
        if (usedAbility && card == GameModel.GetWeapon(parent))
            return 2;
        return 0;
    }

    public override void OnUseAbility()
    {
        usedAbility = true;
        if (GameModel.GetWeapon(parent) != null) {
            GameModel.GetWeapon(parent).UpdateAttack();
            DoEffect("sfx/PriestBuff", GameModel.GetWeapon(parent), 3.0f);
        }
    }

    public override void OnSummoned(ShadowEraCard card) {
        if (usedAbility && card.cardSubType == CardSubTypeEnum.Weapon)
            card.UpdateAttack();
    }

    public override void OnSpecialCase() {
        // An empty enemy hand skips the discard entirely. That also keeps the modulo below from
        // running with a zero divisor.
        if (usedAbility && GameModel.EnemyHandCount() > 0) {
            int side = GameModel.CurSide();
            // The current side is switched to this card's owner, so GetEnemyHand and CurSide are
            // read from the owner's side. The saved side is restored before OnDiscardFromHand.
            GameModel.SetCurSide(parent.ownerSide);

            int pickcard = 0;
            if (GameManager.mid != 0) {
                // The pick is deterministic, not random: 613 plus mid (or qid when mid is zero)
                // plus the deck count, taken modulo the hand size, always gives an index from 0 to
                // count-1. For example, a sum of 620 with three cards in hand takes index 2.
                pickcard = (613 + GameManager.mid + GameModel.DeckCount()) % GameModel.EnemyHandCount();
            } else {
                pickcard = (613 + GameManager.qid + GameModel.DeckCount()) % GameModel.EnemyHandCount();
            }

            ShadowEraCard card = GameModel.GetEnemyHand(pickcard);

            // The original side is saved because ownerSide is overwritten before the card goes to
            // the graveyard, and OnDiscardFromHand still needs the side that lost the card.
            int ownerSide = card.ownerSide;
            GameModel.RemoveHand(card);
            card.ownerSide = GameModel.CurSide();
            GameModel.AddGraveyard(card);
            GameModel.SetCurSide(side);
            GameModel.OnDiscardFromHand(ownerSide);
            
        }
    }


}
