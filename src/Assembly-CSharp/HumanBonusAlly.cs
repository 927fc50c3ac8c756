/*
 * A legendary human ally whose attack grows by one for every other ally on its owner's side.
 * Summoning or destroying any card calls UpdateAttack, which in turn queries GetAttackValueChange.
 * Only one copy may be cast. It can be incapacitated only when its passive abilities are blocked.
 */
using UnityEngine;

public class HumanBonusAlly: SpecificCard
{
    public HumanBonusAlly()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Legendary;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 6;
        parent.attack = 3;
        parent.maxHealth = 6;
    }

	public override bool CanCast()
	{
        return CanCastOnlyOneAlly();
	}

    public override bool CanBeIncapacitated()
    {
        return ! GameModel.CheckCanUsePassiveAbilities( parent );
    }

    public override void OnSummoned( ShadowEraCard card )
    {
		parent.UpdateAttack();
    }

	public override void OnDestroyed( ShadowEraCard card )
	{
		parent.UpdateAttack();
	}

	public override int GetAttackValueChange(ShadowEraCard card)
	{
        if( card != parent ) return 0;
        if( ! GameModel.CheckCanUsePassiveAbilities( parent ) ) return 0;

        int count = 0;
        // Example: with two other allies on its own side the loop counts 2, so the base attack of
        // 3 becomes 5. Enemy allies are never counted.
        for( int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++ )
        {
            if( GameModel.GetAlly( parent.ownerSide, i ) != parent ) count ++;
        }

        return count;
	}
}
