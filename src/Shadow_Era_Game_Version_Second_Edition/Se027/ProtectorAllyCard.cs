/// <summary>
/// Defines a common Human ally costing 1, with 0 attack, 2 health and the Protector keyword.
/// </summary>
public class ProtectorAllyCard:SpecificCard
{
  public override void Init()
  {
    parent.rarity = RarityEnum.Common;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 1;
    parent.attack = 0;
    parent.maxHealth = 2;
    parent.keywords = KeywordAbilities.Protector;
  }
}
