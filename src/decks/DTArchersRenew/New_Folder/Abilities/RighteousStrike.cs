/*
 * Two-target ability: the first target, an enemy, takes 2 magic damage, the second, a friendly
 * card, heals 2, and then the cast card goes to the graveyard.
 */
using System.Collections.Generic;

public class RighteousStrike : SpecificCard 
{

	public override void Init()
	{
		parent.cardName = "Righteous Strike";

		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;

		parent.castCost = 3;
	}
	
	public override int NumberOfTargets()
	{
		return 2;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		// The choice list follows progress: no target picked yet offers enemies, one picked offers
		// friendlies.
		if(targets.Count == 1) {
			MoveCameraToPlayer();
			return GetTargets_AllFriendly();
		} else {
			 return GetTargets_AllEnemies();
		}
	}
	
	public override void StartTargeting()
	{
		if(targets.Count == 0) {
			MoveToCastPosition();
			MoveCameraToEnemy();
		}
		else {
			MoveCameraToPlayer();
		}
	}
	
	public override bool CanCast()
	{
		if(GetTargets_AllEnemies().Count == 0) 
			return false;
		// Casting needs at least one enemy and one friendly target.
		return GetTargets_AllFriendly().Count > 0;
	}
		
	public override void OnCast()
	{
		MoveCameraToAll();	
		// Effects apply only with both targets picked; the card goes to the graveyard either way.
		if(targets.Count == 2) {
			targets[0].Damage(2, 0.5f, parent, false, false, AttackTypeEnum.Magic);
			targets[1].Heal(2, parent);
		}
		MoveCastCardToGraveyard();
	}
}
