/// <summary>
/// Defines a 5-cost Human ally with 4 attack and 3 health. It reports stealth for itself only, and
/// only while GameModel allows both its passive abilities and stealth.
/// </summary>
public class StealthAllyCard:SpecificCard 
{
  public override void Init()
  {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 5;
    parent.attack = 4;
    parent.maxHealth = 3;
  }

  public override bool CheckHasStealth(ShadowEraCard check)
  {
    if(check != parent)
      return false;

    if(!GameModel.CheckCanUsePassiveAbilities(parent))
      return false;

    if(!GameModel.CheckCanUseStealth(parent))
      return false;

    return true;
  }
}
