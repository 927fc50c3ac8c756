/*
 * Armor item that only sets its card stats (cost 5, defense 1, durability 1) and is scored by the
 * shared hero-item AI score.
 */
using UnityEngine;

public class CheapArmorItem : SpecificCard
{
	public CheapArmorItem ()
	{
	}
	
	public override void Init ()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.ShadowEntities;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 5;
		parent.durability = 1;
		parent.defense = 1;
	}

	public override float AI_ActionScore ()
	{
		return AI_ActionScoreHeroItem ();
	}
}
