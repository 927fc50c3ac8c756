using UnityEngine;

/// <summary>
/// Ally that lowers its own side hero's cost while it stays in play.
/// </summary>
public class HeroDiscountAlly : SpecificCard
{

	public HeroDiscountAlly() { }

	public override void Init()
	{
		//all your cards should go here, as long as you dont use a constructor (yea, constructors should be banned and replaced with this)
		//Also, all fields on cards should be set here, dont change it anywhere else.

		//this is how you set the rarity, an enum
		parent.rarity = RarityEnum.Legendary;
		
		//this is how you set who this card will be usable by
		parent.usableBy = UsableBy.Neutral;
		
		//this card is a ally
		parent.cardType = CardTypeEnum.Ally;
		//stats
		parent.castCost = 5;
		parent.attack = 0;
		parent.maxHealth = 10;
	}
	/// <summary>
	/// Only the card returned by GameModel.GetHero(parent) costs 1 less. Every other card keeps its
	/// cost.
	/// </summary>
	public override int GetSummoningCostIncrease(ShadowEraCard card)
	{
		if(card == GameModel.GetHero(parent))
			return -1;
		return 0;
	}
}
