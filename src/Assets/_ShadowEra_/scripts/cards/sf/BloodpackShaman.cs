/*
 * Valnotec ally (cost 2, 3/1) that, when played, may return one Valnotec ally costing 3 or less
 * from the graveyard to hand. The target is optional: NumberOfTargets reports 1 only while
 * GetTargets finds a candidate, and OnCast puts the shaman into play whether or not a target was
 * picked.
 */
using UnityEngine;
using System.Collections.Generic; 

public class BloodpackShaman : SpecificCard
{
	public BloodpackShaman() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Bloodpack Shaman";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 2;
		parent.attack = 3;
		parent.maxHealth = 1;
		parent.attackType = AttackTypeEnum.Claw;
	}
	
	public override bool CanCast() {
		return true;
	}
	
	public override int NumberOfTargets() {
		if (GetTargets().Count > 0) {
			return 1;
		}
		else {
			return 0;
		}
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> retVal = new List<ShadowEraCard>();
		// The variable named side is a graveyard index. Each entry must be an ally of Valnotec
		// subtype, cost at most 3, and pass CheckCanReturnToHand.
		for (int side = 0; side < GameModel.GraveyardCount (); side++) {
            ShadowEraCard ally = GameModel.GetGraveyard(side);
            if (ally.cardType == CardTypeEnum.Ally && ally.cardSubType == CardSubTypeEnum.Valnotec && ally.castCost <= 3 && GameModel.CheckCanReturnToHand(ally)) {
                retVal.Add(ally);
            }
        }
		return retVal;
	}
    
	public override void StartTargeting() {
        MoveToCastPosition();;
        MoveCameraToAll();
    }
	
	public override void OnCast()
	{
		// The graveyard list opened for targeting is closed before any card is moved.
		GraveyardListDisplay.CloseGraveyard();
		if (targets.Count > 0) {
			GameModel.RemoveGraveyard(targets[0]);
			GameModel.AddHand(targets[0]);
		}
		GameModel.AddAlly(parent);
		// Targets are cleared after use so the next cast of this card starts with an empty list.
		targets.Clear();
	}
}
