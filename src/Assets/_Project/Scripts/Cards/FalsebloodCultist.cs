/*
 * Defines a shadow ally that, on cast, may discard one chosen card from hand and then draw two
 * cards for its owner.
 */
using System.Collections.Generic;

public class FalsebloodCultist : SpecificCard
{
	public FalsebloodCultist()
	{
	}
	public override void Init()
	{
		parent.cardName = "Falseblood Cultist";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;

		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 3;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		// Every card reported by the side-less HandCount and GetHand is a candidate; nothing is
		// filtered out.
		List<ShadowEraCard> retVal = new List<ShadowEraCard>();
		
		for(int i = 0; i < GameModel.HandCount(); i++)
		{
			ShadowEraCard card = GameModel.GetHand(i);
			retVal.Add(card);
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
		return true;
	}
	
	public override void OnCast()
	{
		GameModel.AddAlly(parent);
			
		// Without a target nothing is discarded and nothing is drawn, but the cultist still enters
		// play.
		if(targets.Count > 0)
		{
			GameModel.RemoveHand(targets[0]);
			GameModel.AddGraveyard(targets[0]);
			GameModel.OnDiscardFromHand(parent.ownerSide);
			GameModel.Draw(parent.ownerSide);
			GameModel.Draw(parent.ownerSide);
		}
		targets.Clear();
	}
}
