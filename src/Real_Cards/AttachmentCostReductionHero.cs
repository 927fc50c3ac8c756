/*
 * Defines a hero whose ability sets a flag that cuts 3 from the summoning cost of attachments on
 * its own side until OnTurnEnd clears the flag.
 */
using UnityEngine;
//Vess Swifthands
public class AttachmentCostReductionHero : SpecificCard
{
	public AttachmentCostReductionHero() { }
	
	public override void Init()
	{
		parent.cardName = "Vess Swifthands";

		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow | UsableBy.Brute;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 30;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost()
	{
		return 3;
	}
	
	public override bool CanUseAbility()
	{
		return true;
	}
	
	public override void OnUseAbility()
	{
		usedAbility = true;
	}
	
	/// <summary>
	/// Clearing the flag at turn end limits the discount to the rest of the turn in which it was
	/// bought.
	/// </summary>
	public override void OnTurnEnd()
	{
		usedAbility = false;
	}
	
	/// <summary>
	/// The negative increase is a discount that applies only while the flag is set, the card is on
	/// this hero's side and it is an attachment. In every other case it returns 0.
	/// </summary>
	public override int GetSummoningCostIncrease(ShadowEraCard card)
	{
		if(!usedAbility) return 0;
		
		if(card.ownerSide != parent.ownerSide) return 0;
		
		if(card.cardSubType != CardSubTypeEnum.Attachment) return 0;
		
		return -3;
	}
	
	bool usedAbility;
}
