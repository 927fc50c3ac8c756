/*
 * Defines a Yari ally that, when the enemy has three or more allies, may deal 99 sword damage to
 * one enemy ally on cast.
 */
using System.Collections.Generic;

public class YariMarksman : SpecificCard
{
	public YariMarksman()
	{
	}
	public override void Init()
	{
		parent.cardName = "Yari Marksman";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Yari;
		
		parent.castCost = 4;
		parent.attack = 4;
		parent.maxHealth = 2;
	}
	
	public override int NumberOfTargets()
	{
		// With two enemy allies this returns 0, so the card is cast without a target and OnCast
		// skips the damage.
		if(GameModel.EnemyAlliesCount() >= 3)
		{
			return 1;
		}
		return 0;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	public override bool CanCast()
	{
		return true;
	}
	
	public override void OnCast()
	{
		if(targets.Count > 0)
		{
            targets[0].Damage(99, 0.5f, parent, false, false, AttackTypeEnum.Sword);
		}
		GameModel.AddAlly(parent);
		targets.Clear();
	}

}
