/*
 * Defines a shadow ally that, on cast, may return one ally without steadfast to its original
 * owner's hand and then calls RenewResources(2). GetTargets keeps only allies whose destination
 * hand has room.
 */
using System.Collections.Generic;

public class SlingbladeDemon : SpecificCard
{
	public SlingbladeDemon()
	{
	}
	public override void Init()
	{
		parent.cardName = "Slingblade Demon";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> retVal = new List<ShadowEraCard>();
		
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetAlly(i);
			if(GameModel.CheckHasSteadfast(card))
			{
				continue;
			}
			if(card.originalOwner == parent.ownerSide)
			{
				// This branch compares hand count minus one with the maximum. With a maximum of 7,
				// a hand of 7 still passes here, while the other branch needs 6 or fewer.
				if(GameModel.HandCount()-1 < GameModel.MaxHandSize())
				{
					retVal.Add(card);
				}
			}
			else
			{
				if(GameModel.HandCount(card.originalOwner) < GameModel.MaxHandSize(card.originalOwner))
				{
					retVal.Add(card);
				}
			}
		}
		
		return retVal;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	
	public override void OnCast()
	{
		GameModel.AddAlly(parent);
		if(targets.Count > 0)
		{
			GameModel.RemoveAlly(targets[0]);
			// ownerSide is reset before AddHand so the card lands with its original owner.
			targets[0].ownerSide = targets[0].originalOwner;
			GameModel.AddHand(targets[0]);
			targets[0].ResetCard();
			GameModel.RenewResources(2);
		}

        
	}

}
