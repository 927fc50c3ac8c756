/// <summary>
/// Defines a 1-cost Human ally with 1 attack and 1 health. It grants itself haste whenever it is
/// the card summoned, unless one of its attached cards is card 89 of set 0.
/// </summary>
public class HasteOnSummonAllyCard:SpecificCard
{
  public override void Init()
  {
    parent.rarity = RarityEnum.Common;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 1;
    parent.attack = 1;
    parent.maxHealth = 1;
  }

  public override void OnSummoned(ShadowEraCard card)
  {
    if(card != parent)
      return;

    for(int i = 0; i < parent.attachedCards.Count; i++)
    {
      if(parent.attachedCards[i].cardNumber == 89 && parent.attachedCards[i].cardSet == 0)
        return;
    }

    parent.BenefitFromHaste(0);

  }
}
