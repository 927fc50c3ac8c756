/*
 * A legendary shadow ally, limited to one copy in play. Whenever it deals nonzero damage to a hero
 * on its owner's turn, it destroys one enemy item. The item is chosen by an index built from
 * GameManager values and the deck count.
 */
using UnityEngine;

public class ShadowRevengeAlly: SpecificCard
{
    public ShadowRevengeAlly()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Legendary;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 6;
        parent.attack = 5;
        parent.maxHealth = 6;
    }

	public override bool CanCast()
	{
        return CanCastOnlyOneAlly();
	}

    public override void OnDamage( ShadowEraCard damagedCard, DamageInfo di )
    {
        if( di.source != parent ) return;
        if( damagedCard.cardType != CardTypeEnum.Hero ) return;
        if( GameModel.CurSide() != parent.ownerSide ) return;
        // Returning when there are no enemy items also keeps the modulo below from dividing by
        // zero.
        if( GameModel.EnemyItemsCount() == 0 ) return;

        if( di.damage == 0 ) return;

        int index = 0;
        if( GameManager.mid != 0 )
        {
            // Example: mid 7 with deck count 10 and 3 enemy items gives index 17 % 3 = 2. When mid
            // is 0, qid is used instead.
            index = (GameManager.mid + GameModel.DeckCount()) % GameModel.EnemyItemsCount();
        }
        else
        {
            index = (GameManager.qid + GameModel.DeckCount()) % GameModel.EnemyItemsCount();
        }

        ShadowEraCard item = GameModel.GetEnemyItem( index );
        item.Damage( 99 );
    }
}
