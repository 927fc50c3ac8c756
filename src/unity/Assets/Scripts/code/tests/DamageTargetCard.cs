/*
 * Defines a common Human ability costing 4 that deals 3 damage to one enemy picked from
 * GetTargets_AllEnemies, then moves itself to the graveyard and blocks input for 3 seconds.
 */
using UnityEngine;
using System.Collections.Generic;


public class DamageTargetCard : SpecificCard
{
    public DamageTargetCard() { }

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;				
	}

	public override int NumberOfTargets()
		{ return 1; }

	public override List<ShadowEraCard> GetTargets() { return GetTargets_AllEnemies(); }

	public override void OnCast()
		{ 
			targets[0].Damage( 3, 1.0f, GameModel.GetHero() );
			MoveCastCardToGraveyard(); 
			BlockInput(3.0f);
		}

	public override ShadowEraCard AI_PickBestTarget()
		{ 
		// The AI rates targets with the same 3 damage that OnCast deals, so the two values must
		// change together.
		return BestTargetForDamage( GetTargets(), 3 );
		}

}
