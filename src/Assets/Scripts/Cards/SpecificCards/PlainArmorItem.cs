/*
 * Armor item that only sets card stats (cost 6, defense 2, durability 4) and uses the shared
 * hero-item AI score.
 */
using UnityEngine;
using SharpUnit;

public class PlainArmorItem : SpecificCard
{
	public PlainArmorItem ()
	{
	}
	
	public override void Init ()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.MonstersOrUndead;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.defense = 2;
		parent.durability = 4;
	}

	public override float AI_ActionScore ()
	{
		return AI_ActionScoreHeroItem ();
	}
}
