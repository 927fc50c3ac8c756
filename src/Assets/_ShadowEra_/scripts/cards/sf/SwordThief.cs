/*
 * Rogue ally (cost 3, 2/3) that, when played with an enemy ally targeted, applies Distract(1) and
 * Stone(1) to it before entering play.
 */
using UnityEngine;
using System.Collections.Generic; 

public class SwordThief : SpecificCard
{
	public SwordThief() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Sword Thief";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 3;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override bool CanCast()
	{
		return true;
	}
	
	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	public override void OnCast()
	{
		// A cast with no target still adds the ally, and targets is cleared afterwards for the
		// next cast.
		if (targets.Count > 0) {
			targets[0].Distract(1);
			targets[0].Stone(1);
		}
		GameModel.AddAlly(parent);
		targets.Clear();
	}
} 
