/*
 * A neutral common attachment ability costing 3 that is placed on the enemy hero. On cast it takes
 * one shadow energy from that hero, so 10 becomes 9, and attaches. CheckCanUseAbilities then
 * denies abilities to that hero alone, and OnTurnEnd detaches it. OnTurnEnd reads
 * parent.attachedTo, so it relies on OnCast having run first.
 */
using UnityEngine;

public class EnemyHeroAttachment : SpecificCard
{
    public EnemyHeroAttachment()
        : base()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;

        parent.castCost = 3;
    }

    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        ShadowEraCard hero = GameModel.GetEnemyHero();
        hero.SetShadowEnergy(hero.shadowEnergy - 1);

        parent.attachedTo = hero;
        parent.attachedTo.AttachCard(parent);
    }

    public override bool CanCast()
    {
        ShadowEraCard hero = GameModel.GetEnemyHero();

        for (int a = 0; a < hero.attachedCards.Count; a++)
        {
            // Casting is refused only when an attached card matches both number 152 and the
            // Crystals set.
            if (hero.attachedCards[a].cardNumber == 152 && hero.attachedCards[a].cardSet == CardSet.Crystals)
            {
                return false;
            }
        }

        return true;
    }

    public override bool CheckCanUseAbilities(ShadowEraCard check)
    {
        if (check != parent.attachedTo)
        {
            return true;
        }

        return false;
    }

    public override void OnTurnEnd()
    {
        parent.attachedTo.RemoveAttachedCard(parent, false);
    }
}
