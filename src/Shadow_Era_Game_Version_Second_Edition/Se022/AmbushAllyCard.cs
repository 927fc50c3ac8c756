/// <summary>
/// Defines a common Human ally costing 2, with 2 attack, 2 health and the Ambush keyword.
/// </summary>
public class AmbushAllyCard:SpecificCard
{
  public override void Init()
  {
    parent.rarity = RarityEnum.Common;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 2;
    parent.attack = 2;
    parent.maxHealth = 2;
    parent.keywords = KeywordAbilities.Ambush;
  }
}
