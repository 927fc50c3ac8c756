/*
 * Armor item that draws a card for its owner whenever one of that owner's own allies is destroyed;
 * OnDestroyed ignores enemy allies and non-ally cards.
 */
using UnityEngine;

public class AllyDeathDrawItem : SpecificCard
{
	public AllyDeathDrawItem ()
	{
	}
	
	public override void Init ()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.AngelsOrUndead;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 4;
	}

	public override float AI_ActionScore ()
	{
		return AI_ActionScoreHeroItem ();
	}
	
	public override void OnDestroyed(ShadowEraCard card)
	{
		if(card.ownerSide != parent.ownerSide)
		{
			return;
		}
		if(card.cardType != CardTypeEnum.Ally)
		{
			return;
		}
		GameModel.Draw(parent.ownerSide);
	}
	
}
