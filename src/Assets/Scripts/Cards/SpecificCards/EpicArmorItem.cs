/*
 * Armor item with only card stats (cost 6, defense 6, durability 6) that is scored by the shared
 * hero-item AI score.
 */
using UnityEngine;

public class EpicArmorItem : SpecificCard
{
	public EpicArmorItem ()
	{
	}
	
	public override void Init ()
	{
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.FairiesOrDarkKingdom; 
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.durability = 6;
		parent.defense = 6;
	}

	public override float AI_ActionScore ()
	{
		return AI_ActionScoreHeroItem ();
	}

}
