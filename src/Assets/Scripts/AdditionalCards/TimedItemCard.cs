/*
 * A neutral common support ability costing 2 that sits among the items after casting and destroys
 * itself at its second turn end. Until then, CanAttack returns false for any checked card of Hero
 * type.
 */
using UnityEngine;

public class TimedItemCard : SpecificCard
{
    public TimedItemCard()
        : base()
    {
    }

    /// <summary>
    /// Counts OnTurnEnd calls for this instance only; the card is destroyed when the count reaches
    /// 2.
    /// </summary>
    private int turnCount = 0;

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;

        parent.castCost = 2;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    public override void OnTurnEnd()
    {
        turnCount++;

        if (turnCount == 2)
        {
            parent.DestroyCard();
        }
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override bool CanAttack(ShadowEraCard check)
    {
        if (check.cardType == CardTypeEnum.Hero)
        {
            return false;
        }

        return true;
    }
}
