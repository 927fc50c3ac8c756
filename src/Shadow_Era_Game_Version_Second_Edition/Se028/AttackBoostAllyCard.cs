/// <summary>
/// Defines a 4-cost Human ally with 3 attack and 4 health. It gains 1 attack while its side has 3
/// or more allies, and it rechecks its attack whenever a card of its own side is summoned. It also
/// takes 1 less damage from non-combat sources. Both passives give 0 when
/// CheckCanUsePassiveAbilities fails.
/// </summary>
public class AttackBoostAllyCard:SpecificCard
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

  public override void OnSummoned(ShadowEraCard card)
  {
    if(card.ownerSide != parent.ownerSide)
      return;

    parent.UpdateAttack();
  }

  public override int GetAttackValueChange(ShadowEraCard card)
  {

    if(!GameModel.CheckCanUsePassiveAbilities(parent))
      return 0;

    if(card != parent)
      return 0;

    if(GameModel.AlliesCount(parent.ownerSide) >= 3)
      return 1;

    return 0;
  }

  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
  {
    if(!GameModel.CheckCanUsePassiveAbilities(parent))
      return 0;

    if(check == parent && !isCombatDamage)
      return 1;

    return 0;
  }
}
