/*
 * Armor whose defense rises by 1 at each turn start; at turn end, once defense equals 5, it deals
 * 99 damage to every enemy ally and then to itself.
 */
using UnityEngine;
public class GrowingBulwark : SpecificCard
{
    public override void Init()
    {
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = (UsableBy)272;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 6;
        parent.defense = 1;
        parent.durability = 6;
    }
    public override void OnTurnStart()
    {
        // The end-of-turn check needs exactly 5, which from a starting defense of 1 takes four
        // increments.
        parent.SetDefense(parent.defense + 1);
    }

    public override void OnTurnEnd()
    {
        if (parent.defense == 5)
        {
            // Walking from the last index down means an ally leaving the list during the loop
            // cannot cause another to be skipped.
            for(int i = GameModel.EnemyAlliesCount()-1;i>=0;i--)
            { 
                GameModel.GetEnemyAlly(i).Damage(99, 0, GameModel.GetHero(parent));
            }
            parent.Damage(99);
        }
    }
}
