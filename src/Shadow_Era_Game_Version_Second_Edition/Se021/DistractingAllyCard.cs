/*
 * Sets up a 3-cost Human ally with 3 attack and 4 health. Its 2-cost ability distracts one enemy
 * ally for 1. Only enemy allies it can target and that are not already distracted are valid. The
 * AI picks among the same list with BestTargetToDisable.
 */
using System.Collections.Generic;

public class DistractingAllyCard:SpecificCard 
{
  public override void Init()
  {
    parent.rarity = RarityEnum.Uncommon;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 3;
    parent.attack = 3;
    parent.maxHealth = 4;
  }

  
  public override int AbilityCost()
  {
    return 2;
  }
  
  public override int NumberOfAbilityTargets()
  {
    return 1;
  }
  
  public override List<ShadowEraCard> GetAbilityTargets()
  {
    List<ShadowEraCard> cardList = new List<ShadowEraCard>();

    for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
    {
      ShadowEraCard card = GameModel.GetEnemyAlly(i);
      // An ally with a positive distractedCountdown is left out, so an already distracted ally is
      // never offered again.
      if(card.CanBeTargetedBy(parent) && card.distractedCountdown <= 0)
        cardList.Add(card);
    }

    return cardList;
  }

  public override void OnUseAbility()
  {
    // Acts on the first set target only, so a target must be set before use.
    targets[0].Distract(1);
  }

  public override bool CanUseAbility()
  {
    if(GetAbilityTargets().Count > 0)
      return true;
    return false;
  }

  public override ShadowEraCard AI_PickBestTarget()
  {
    return BestTargetToDisable(GetAbilityTargets());
  }
}
