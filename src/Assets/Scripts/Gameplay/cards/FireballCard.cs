/*
 * A Mage ability costing 3 that deals 4 fire damage to a single enemy, which can be a hero or an
 * ally, and then moves itself to the graveyard. The AI picks its target by the same 4 damage.
 */
using System.Collections.Generic;

public class FireballCard : SpecificCard
{
	public FireballCard()
	{
	}
	
	override public void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;

		parent.castCost = 3;
	}
	
	override public int NumberOfTargets()
	{
		return 1;
	}
	
	override public bool CanCast()
	{
		if (GetTargets().Count > 0)
			return true;
		return false;
	}		
	
	override public List<ShadowEraCard> GetTargets()
	{
		return GetTargets_AllEnemies();
	}
	
	override public void OnCast()
	{	
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		// reverse is true only when side 1 is casting, and it is passed to DoEffect along with the
		// fireball effect.
		bool reverse = false;
		if (GameModel.CurSide() == 1)
			reverse = true;
		
		// Only targets[0] is used, which matches NumberOfTargets returning 1.
		DoEffect("sfx/FireBalls", targets[0], 7.0f, null, reverse);
		
		targets[0].Damage(4, 5.0f, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);

		MoveCastCardToGraveyard();
	}
	
	override public ShadowEraCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(), 4);
	}	
}
