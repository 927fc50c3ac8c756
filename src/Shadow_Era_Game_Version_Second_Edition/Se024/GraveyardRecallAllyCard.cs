/// <summary>
/// Defines a 4-cost Human ally with 3 attack and 4 health. On its own first summon, it scans the
/// graveyard from the last card backward. It moves the first targetable Item it meets to the hand
/// and stops. With no such Item, nothing moves.
/// </summary>
public class GraveyardRecallAllyCard:SpecificCard 
{
  public override void Init()
  {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 4;
    parent.attack = 3;
    parent.maxHealth = 4;
  }

  public override void OnSummoned(ShadowEraCard obj)
  {
    if(parent.summonedAlready)
      return;
    if(obj != parent)
      return;

    int num = GameModel.GraveyardCount();
    for(int i = (num - 1); i >= 0; i--)
    {
      ShadowEraCard card = GameModel.GetGraveyard(i);
      if(card.cardType == CardTypeEnum.Item && card.CanBeTargetedBy(parent))
      {
        GameModel.AddHand(card);
        GameModel.RemoveGraveyard(card);
        break;
      }
    }
  }
}
