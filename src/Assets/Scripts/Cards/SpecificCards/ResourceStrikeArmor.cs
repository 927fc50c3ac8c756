/*
 * Armor whose cast effect deals 99 damage to the top resource on each side, where one exists,
 * plays a fireball effect on each, and then draws a card for its owner.
 */
using UnityEngine;
public class ResourceStrikeArmor : SpecificCard
{
    /// <summary>
    /// Set on the first OnCast and not cleared anywhere in this class, so the cast effect runs once
    /// per card instance.
    /// </summary>
    bool inPlay;
    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = (UsableBy)96;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 4;
        parent.defense = 1;
        parent.durability = 3;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }

    public override void OnCast()
    {
        if (inPlay) return;
        base.OnCast();
        inPlay = true;
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        // Each count check guards the GetTop call that follows, so a side with no resources is
        // skipped and the draw still happens.
        if (GameModel.EnemyResourcesCount() > 0)
        {
            DoEffect("sfx/Fireball", GameModel.GetTopEnemyResource(), 3f);
            GameModel.GetTopEnemyResource().Damage(99, 3f);
        }
        if (GameModel.ResourcesCount() > 0)
        {
            DoEffect("sfx/Fireball", GameModel.GetTopResource(), 3f);
            GameModel.GetTopResource().Damage(99, 3f);
        }
        GameModel.Draw(parent.ownerSide);

    }
}
