/// <summary>
/// Defines a 5-cost Human ally with 3 attack and 6 health. When it is the attacker dealing damage
/// and its passives are usable, it sets the target's base attack to 0 and recomputes the target's
/// attack.
/// </summary>
public class AttackerDebuffAllyCard:SpecificCard 
{
  public override void Init()
  {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 5;
    parent.attack = 3;
    parent.maxHealth = 6;
  }

  public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
  {
    if(!GameModel.CheckCanUsePassiveAbilities(parent))
      return;
    if(attacker != parent)
      return;
    target.baseAttack = 0;
    target.UpdateAttack();
  }
}
