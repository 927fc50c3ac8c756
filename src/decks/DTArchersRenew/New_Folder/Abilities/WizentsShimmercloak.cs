using System.Collections.Generic;

public class WizentsShimmercloak : SpecificCard 
{
	public override void Init()
	{
		parent.cardName = "Wizent's Shimmercloak";

		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;

		parent.castCost = 2;
	}
	
	public override bool CanCast()
	{
		if(GetTargets().Count == 0) //make this ability uncastable if no creatures to target
			return false;
		
		return true;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> allies = new List<ShadowEraCard>();
		for(int o = 0; o < GameModel.AlliesCount(); o ++){ //Wizent's Shimmercloak doesn't allow other ShimmerCloaks to attach to the same ally
			// Allows only one cloak per ally.
			bool has = false;
			ShadowEraCard ally = GameModel.GetAlly(o);
			for(int i = 0; i < ally.attachedCards.Count; i++) { //check all attached cards to allies
				if(ally.attachedCards[i].cardNumber == parent.cardNumber && ally.attachedCards[i].cardSet == parent.cardSet){ //ShimmerCloak's number and set are unique, so we'll use them
		           has = true;
				}
			}
			if(has)
				continue;
			
			// Targetability is checked with no targeter.
			if(ally.CanBeTargetedBy(null))
				allies.Add(ally);
		}
		
		return allies;
	}
	
	public override int NumberOfTargets()
	{
		return 1; //target an (ally)
	}
	
	public override void StartTargeting()
	{
		MoveToCastPosition ();
		MoveCameraToPlayer();
	}

	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		// Both stats are refreshed now because both follow the host's attached count.
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
	}

	
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if(card != parent.attachedTo) //doesn't effect anyone else, only the ally it's attached to
			return 0;

		// The bonus is whatever AttachedCardsCount reports for the host, so it shifts as other
		// cards attach or detach. A count of 2 gives +2.
		int numberOfCloaksInClaw = card.AttachedCardsCount();
		return numberOfCloaksInClaw;
	}
	
	public override int GetHealthValueChange(ShadowEraCard card)
	{
		if(card != parent.attachedTo) //doesn't effect anyone else, only the ally it's attached to
			return 0;
		
		// Same count as attack, so attack and health always rise together.
		int numberOfCloaksInClaw = card.AttachedCardsCount();
		return numberOfCloaksInClaw;
	}
	
}
