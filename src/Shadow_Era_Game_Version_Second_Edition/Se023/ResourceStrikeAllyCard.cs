/// <summary>
/// Defines a 4-cost Human ally with 2 attack and 3 health. On its own first summon, it hits the top
/// enemy resource for 99 damage. This happens only if the enemy has at least one resource and no
/// fewer resources than ResourcesCount reports.
/// </summary>
public class ResourceStrikeAllyCard:SpecificCard 
{
  public override void Init()
  {
    parent.rarity = RarityEnum.Common;
    parent.usableBy = UsableBy.Human;
    parent.cardType = CardTypeEnum.Ally;
    parent.castCost = 4;
    parent.maxHealth = 3;
    parent.attack = 2;
  }

  public override void OnSummoned(ShadowEraCard obj)
  {
    if(parent.summonedAlready)
      return;
    if(obj != parent)
      return;
    if(GameModel.EnemyResourcesCount() < GameModel.ResourcesCount() || GameModel.EnemyResourcesCount() == 0)
      return;

    MoveCameraToEnemy();
    DoEffect("sfx/Fireball", GameModel.GetTopEnemyResource(), 3f);
    GameModel.GetTopEnemyResource().Damage(99, 3f);
  }
}
