/*
 * Armor item that heals its owner's hero by 2 whenever an ally on the other side is destroyed;
 * destroyed cards on its own side, and non-ally cards, do nothing.
 */
using UnityEngine;

public class EnemyDeathHealItem : SpecificCard
{
	public EnemyDeathHealItem ()
	{
	}
	
	public override void Init ()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.ShadowEntities;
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
 
	
	public override void OnDestroyed(ShadowEraCard card)
	{
		if(card.ownerSide == parent.ownerSide)
		{
			return;
		}
		if(card.cardType != CardTypeEnum.Ally)
		{
			return;
		}
		GameModel.GetHero(parent).Heal(2, GameModel.GetHero(parent));
	}
	
}
