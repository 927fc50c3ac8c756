using UnityEngine;
using System.Collections.Generic;

public class HealEnemyAllyAbility : SpecificCard
{
    // Card Number: 59
    /* Usable By: Hunter
       Card Type: Ability
       Casting Cost: 4
       Abilities: Set the health of one of your opponent's allies to 1.
       Rarity: Uncommon
       Card Set: Prophecies
     */
    public HealEnemyAllyAbility()
    {
		
    }
    
    public override void Init()
	{
		this.parent.rarity = RarityEnum.Uncommon;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Ability;
		this.parent.castCost = 4;
	}
	
	public override bool CanCast(){
		return this.GetTargets().Count > 0;
	}
	
	public override List<ShadowEraCard> GetTargets(){
		return this.GetTargets_EnemyAllies();
	}
	
	public override int NumberOfTargets(){
		return 1;
	}
	
	public override void OnCast(){
		// The amount is 1 minus the uncapped health, so it can be negative. At 4 health the ally
		// gains -3 and ends at 1.
		this.targets[0].GainHealth( 1 - this.targets[0].curHealthNotCapped  );
		this.MoveCastCardToGraveyard();
	}
    
}
