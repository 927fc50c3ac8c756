/// <summary>
/// Defines a common Human ally costing 2, with 3 attack, 1 health and no abilities.
/// </summary>
public class LowHealthAllyCard:SpecificCard 
{
  public override void Init()
  {
    parent.rarity = RarityEnum.Common;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 2;
    parent.attack = 3;
    parent.maxHealth = 1;
  }
}
