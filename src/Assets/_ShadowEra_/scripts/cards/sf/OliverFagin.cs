/*
 * Rogue ally (cost 7, base attack 0, 6 health) whose attack equals the number of cards in its
 * owner's hand. On entering play it may take one enemy ally of cost 3 or less into that hand.
 * OnCast and OnHandChanged call UpdateAttack so that GetAttackValueChange is applied again
 * whenever the hand changes.
 */
using UnityEngine;
using System.Collections.Generic; 

public class OliverFagin : SpecificCard
{
	public OliverFagin() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Oliver Fagin";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 7;
		parent.attack = 0;
		parent.maxHealth = 6;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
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
        for (int side = 0; side < GameModel.EnemyAlliesCount (); side++) {
            ShadowEraCard ally = GameModel.GetEnemyAlly(side);
            // Candidates must be targetable, cost at most 3 and lack steadfast. With none,
            // NumberOfTargets returns 0 and the target is skipped.
            if (ally.CanBeTargetedBy(null) && ally.castCost <= 3 && !GameModel.CheckHasSteadfast(ally)) {
                retVal.Add(GameModel.GetEnemyAlly(side));
            }
        }
		
		return retVal;
		
	}
	public override void OnCast()
    {
        GameModel.AddAlly(parent);
		if (targets.Count > 0) {
			// The enemy ally is removed from play and its ownerSide is set to Fagin's side before
			// AddHand, then it is reset.
			GameModel.RemoveAlly(targets[0]);
			targets[0].ownerSide = parent.ownerSide;			
			GameModel.AddHand(targets[0]);
			targets[0].ResetCard();
        }
		// Example: with 4 cards in the owner's hand plus the taken ally, attack becomes 0 + 5.
		parent.UpdateAttack();
    }
	
	public override void OnHandChanged (int side)
	{
		if (side == parent.ownerSide) {
			parent.UpdateAttack();
		}
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card != parent) {
			return 0;
		}
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		
		// The whole hand count is returned as the bonus, so only OnHandChanged for the owner's
		// side needs to refresh it.
		int handCount = GameModel.HandCount(parent.ownerSide);
		return handCount;
	}
}
