/*
 * Destroys one chosen enemy Item or Support Ability. Input is blocked and the camera widened, a
 * fireball effect plays on the target, the target takes 99 damage, and the spent card moves to the
 * graveyard.
 */
using System.Collections.Generic;

/*****************
 * Vaporize
 * 
 * Destroy an enemy Item or Support Ability card in play
 *****************/
public class DestroyEnemyItemOrSupportCard : SpecificCard
{
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_AllEnemyItemsOrSupportAbilities();
	}

	public override void OnCast()
	{
		BlockInput(4);
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

		ShadowEraCard target = targets[0];
		// show an effect
		DoEffect("sfx/FireBall", target, 3);
		target.Damage(99, 3);

		MoveCastCardToGraveyard();
	}
}
