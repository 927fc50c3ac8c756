/*
 * Sets up a 28-health Zaladar hero that uses shadow energy. For 4 energy, its ability hits up to
 * two different enemies. GetTargets and GetAbilityTargets both return the same different-enemies
 * list. OnUseAbility plays an effect on each chosen target and deals 3 electric damage to those
 * not immune to shadow abilities. The shared targets list is cleared when targeting starts, after
 * use and at turn start.
 */
using System.Collections.Generic;

public class ZaladarCard:SpecificCard
{
  public override void Init()
  {
    parent.cardName = "Zaladar";
    parent.rarity = RarityEnum.Hero;
    parent.usableBy = UsableBy.DarkSpawn | UsableBy.Hero;
    parent.cardType = CardTypeEnum.Hero;
    parent.usesShadowEnergy = true;
    parent.maxHealth = 28;
  }

  public override int AbilityCost()
  {
    return 4;
  }

  public override bool CanUseAbility()
  {
    // One valid enemy is enough to allow use, though up to two can be chosen.
    if(GetAbilityTargets().Count > 0)
      return true;
    return false;
  }

  public override void StartTargeting()
  {
    targets.Clear();
    MoveCameraToEnemy();
  }

  public override List<ShadowEraCard> GetTargets()
  {
    return GetAbilityTargets();
  }

  public override List<ShadowEraCard> GetAbilityTargets()
  {
    return GetTargets_DifferentEnemies();
  }

  public override int NumberOfAbilityTargets()
  {
    return 2;
  }

  public override void OnUseAbility()
  {
    CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    UpdateHand();

    for(int i = 0; i < targets.Count; i++)
    {
      DoEffect("sfx/ArcaneMage", targets[i], 6f);
      // Immune targets still get the visual effect but take no damage.
      if(!targets[i].cardScript.IsImmuneToShadowAbilities())
        targets[i].Damage(3, 4, parent, false, false, AttackTypeEnum.Electric);
    }

    // Clearing here stops the next use from reusing these picks.
    targets.Clear();
  }

  public override ShadowEraCard AI_PickBestTarget()
  {
    return BestTargetForDamage(GetAbilityTargets(), 3);
  }

  public override void OnTurnStart()
  {
    targets.Clear();
  }
}
