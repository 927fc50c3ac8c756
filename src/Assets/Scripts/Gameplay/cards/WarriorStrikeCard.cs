/*
 * A Warrior ability costing 3 that deals 3 damage to one enemy ally, moves itself to the graveyard
 * and then blocks input for 3.0. The AI picks its target by the same 3 damage.
 */
using System.Collections.Generic;

public class WarriorStrikeCard : SpecificCard
{
	public WarriorStrikeCard()
	{
	}
	
	override public void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;

		parent.castCost = 3;
	}
	
	override public int NumberOfTargets()
	{
		return 1;
	}
	
	override public List<ShadowEraCard> GetTargets()
	{
		return GetTargets_EnemyAllies();
	}
	
	override public void OnCast()
	{
		targets[0].Damage( 3, 1.0f, GameModel.GetHero());
		
		MoveCastCardToGraveyard();
		// Input is blocked after the card has already moved to the graveyard.
		BlockInput(3.0f);
	}
	
	override public ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(), 3);
	}
}
