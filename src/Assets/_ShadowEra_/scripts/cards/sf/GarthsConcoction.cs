/*
 * Rogue ability that needs the owner's hero not exhausted and an enemy ally to target. Casting
 * exhausts that hero, deals 3 Poison-type damage to the target credited to the hero, poisons the
 * target, and sends the card to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic; 

public class GarthsConcoction : SpecificCard
{
	public GarthsConcoction() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Garth's Concoction";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 3;
	}
	
	public override bool CanCast() {
		// An exhausted hero blocks the cast before the target list is built.
		if (GameModel.GetHero(parent.ownerSide).isExhausted) {
			return false;
		}
		return GetTargets().Count > 0;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }
	
	public override void OnCast() {
		// The hero is exhausted first, so the same hero cannot cast this card again until it is
		// readied.
		GameModel.GetHero(parent).SetExhausted(true);
		targets[0].Damage(3,0.5f, GameModel.GetHero(parent), false, false, AttackTypeEnum.Poison);
		targets[0].Poison (GameModel.GetHero(parent));
		MoveCastCardToGraveyard();
	}
}
