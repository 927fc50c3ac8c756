/*
 * A rare weapon card that adds damage in combat with allies and makes every ally card cost more to
 * summon. Init sets the parent card's stats. The game model queries the three hooks while
 * resolving combat and casting. The two damage hooks apply only when the checked card is this
 * weapon's parent.
 */
using UnityEngine;

public class AllyBonusWeapon: SpecificCard
{
    public AllyBonusWeapon()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Hero | UsableBy.Warrior | UsableBy.Human | UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 4;
        parent.attack = 1;
        parent.durability = 4;
    }

    public override int GetAttackDamageIncrease( ShadowEraCard check, int dmg )
    {
        if( check != parent ) return 0;

        // Reads the current combat target from the shared game data, so this result only means
        // something while an attack is being resolved.
        if( GameModel.gameData.target.cardType == CardTypeEnum.Ally )
        {
			return 1;
        }

		return 0;
    }

    public override int GetDefendDamageIncrease( ShadowEraCard check, int dmg )
    {
        if( check != parent ) return 0;

        if( GameModel.gameData.attacker.cardType == CardTypeEnum.Ally )
        {
			return 1;
        }
		return 0;
    }

	public override int GetSummoningCostIncrease(ShadowEraCard card)
	{
		// There is no parent check here, unlike the damage hooks, so allies on either side get the
		// +1.
		if( card.cardType == CardTypeEnum.Ally )
		{
			return 1;
		}

		return 0;
	}
}
